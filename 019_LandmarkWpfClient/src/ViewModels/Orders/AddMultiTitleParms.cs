/*
 * Holds the order and document that several title documents are added for, plus a count that
 * drives a list of numbered rows. Setting DocCount grows or shrinks MultiDocs to exactly that many
 * entries. New rows are numbered one after the last and copy Document's type id, so Document must
 * be set before the count is raised. MultiDoc is the row type: a position number and a document
 * type id.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Linq;
using dt = Landmark.Domain.MainModule.Entities.Document;
using System.Linq.Expressions;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class AddMultiTitleParms:INotifyPropertyChanged
    {
        public Order Order { get; set; }
        public dt Document { get; set; }
        int _docCount = 1;
        public int DocCount
        {
            get { return _docCount; }
            set 
            {
                // Notification fires before the list is resized. For example, going from 3 to 5
                // adds rows numbered 4 and 5.
                _docCount = value;
                if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("DocCount"));
                while(MultiDocs.Count() < _docCount)
                {
                    MultiDocs.Add(new MultiDoc { Number = MultiDocs.Count + 1, DocumentTypeId = Document.DocumentTypeId });
                }
                // Shrinking removes from the end, so going from 5 to 2 drops rows 5, 4 and 3 and
                // keeps the numbering contiguous. A count of zero or less empties the list.
                while (MultiDocs.Count() > _docCount)
                {
                    MultiDocs.Remove(MultiDocs[MultiDocs.Count - 1]);
                }
            }
        }
        ObservableCollection<MultiDoc> _multiDocs;
        public ObservableCollection<MultiDoc> MultiDocs
        {
            get 
            {
                // Created on first read, so the resize loops never see null.
                if (_multiDocs == null) _multiDocs = new ObservableCollection<MultiDoc>();
                return _multiDocs;
            }
            set
            {
                _multiDocs = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("MultiDocs"));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
    public class MultiDoc
    {
        public int Number { get; set; }
        public long DocumentTypeId { get; set; }
    }
}
