/*
 * Plain data record that XmlSerializer fills from elements named after its properties.
 */
namespace HekmatBalgha
{
    public class Wisdom
    {
        public string Text { get; set; }

        public string Category { get; set; }

        public string SaidBy { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
