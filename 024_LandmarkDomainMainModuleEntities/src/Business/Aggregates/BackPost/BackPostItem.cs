/*
 * Models one back-post item that can sit in a tree: the constructor gives each item its own
 * BackPostChildren collection, and Parent can point upward. Setting Path derives Book from the
 * file's folder name, and Book, PageInt and PageLetter together form the display Name. Setters
 * raise PropertyChanged both for the property itself and for the values computed from it, so bound
 * views of Name, DocumentId and DocumentImageId refresh.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;


namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost
{
    public class BackPostItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once per instance from a new GUID, so two items with the same path and page still
        /// differ.
        /// </summary>
        private readonly string _unique = Guid.NewGuid().ToString();
        private BackPostChildren _children;
        private string _path;
        private string _book;
        private Document _document;
        private DocumentImage _documentImage;
        private int _pageInt = 0;
        private string _pageLetter;

        public BackPostItem()
        {
            // The collection is given this item so it can refer back to its owner.
            _children = new BackPostChildren(this);
        }

        public BackPostItem(string path):this()
        {
            Path = path;
        }

        public string OrigImportPath { get; set; }
        public long DeleteTheEntireBackPostBatchID { get; set; }
        public bool EventBinding { get; set; }
        /// <summary>
        /// Derived rather than stored: true whenever BatchDescriptionForQuickUpdate is not empty by
        /// StringExtensions.IsEmpty.
        /// </summary>
        public bool UpdateBatchDescriptionOnly { get { return !StringExtensions.IsEmpty(BatchDescriptionForQuickUpdate); } }
        public bool UpdateBookPageNumbersOnly { get; set; }
        public bool GetBatchDesc { get; set; }
        public string BatchDescriptionForQuickUpdate { get; set; }
        public string Unique { get { return _unique; } }
        

        public string Name
        {
            get
            {
                // Book "B12", PageInt 5, PageLetter "a" gives "B12/5a"; a Book already containing
                // "/", such as "B1/2", is used without an added slash, giving "B1/25a"; with
                // PageInt 0 and ShowZeroInPage false the page number is dropped, giving "B12/a"; a
                // null Book yields a leading "/".
                return ((Book ?? "").Contains("/") ? Book : (Book + "/")) + (PageInt == 0 && !ShowZeroInPage ? "" : PageInt.ToString()) + PageLetter;
            }
        }

        public bool ShowZeroInPage { get; set; }


        public string Path 
        { 
            get { return _path; }
            set 
            {
                _path = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Path")); }
                if (_path != null)
                {
                    // For "C:\scans\B12\0005.tif" the directory is "C:\scans\B12", which the next
                    // step cuts to "B12"; a directory with no backslash, or one ending in one, is
                    // kept whole.
                    Book = System.IO.Path.GetDirectoryName(_path);
                    // Book is assigned through its property twice here, so Book and Name
                    // notifications can fire twice.
                    if (Book.LastIndexOf("\\") > -1 && Book.LastIndexOf("\\") < (Book.Length - 1))
                    {
                        Book = Book.Substring(Book.LastIndexOf("\\") + 1);
                    }
                }
            }
        }
        public SaveFormat SaveFormat { get; set; }

        public string Book 
        {
            get { return _book; }
            set 
            {
                _book = value;
                if (PropertyChanged != null) 
                { 
                    PropertyChanged(this, new PropertyChangedEventArgs("Book"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Name"));
                }
            }
        }


        /// <summary>
        /// Reads through Document, so Document must be set before this is read.
        /// </summary>
        public long DocumentId { get { return Document.Id; } }
        public long DocumentImageId { get { return DocumentImage.Id; } }

        public Document Document 
        { 
            get { return _document; }
            set 
            { 
                _document = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Document"));
                    PropertyChanged(this, new PropertyChangedEventArgs("DocumentId"));
                }
            }
        }
        public DocumentImage DocumentImage 
        { 
            get { return _documentImage; }
            set { _documentImage = value;
            if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DocumentImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("DocumentImageId"));
                }
            }
        }
        public BackPostChildren Children { get { return _children; } }
        public BackPostItem Parent { get; set; }
        public bool AddedImage { get; set; }
        public int PageInt 
        { 
            get {return _pageInt; } 
            // Only Name is announced, not PageInt itself.
            set {_pageInt = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Name")); }}
        }
        public string PageLetter 
        {
            get { return _pageLetter; }
            set { _pageLetter = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Name")); } }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
