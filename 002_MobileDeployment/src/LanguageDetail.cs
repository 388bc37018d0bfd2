/*
 * Two plain data holders: one keeps a key with original and localized text, the other keeps text
 * with a current item and an item count.
 */
namespace MobileDeployment
{
    public class LanguageDetail
    {
        public string Key { get; set; }
        public string Original { get; set; }
        public string Localized { get; set; }
    }

    public class Exhibit
    {
        public string Text { get; set; }
        public int ItemNow { get; set; }
        public int ItemCount { get; set; }
    }
}
