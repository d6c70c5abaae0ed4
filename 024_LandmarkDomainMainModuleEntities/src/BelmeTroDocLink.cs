/*
 * Holds a reference to a linked document by its CFN, book and page. CreateNewFromXML gives each
 * document an empty list of these and adds none.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroDocLink : IBelmeTroDocLink
    {
        private string _cfn;
        private string _book;
        private string _page;
        public string CFN
        {
            get { return _cfn; }
            set { _cfn = value; }
        }
        public string Book
        {
            get { return _book; }
            set { _book = value; }
        }
        public string Page
        {
            get { return _page; }
            set { _page = value; }
        }
    }
}
