/*
 * Wraps a single text string in one settable property.
 */
namespace WpfApp1
{
    class TextVo
    {
        public string text { get; set; }
    }
}
