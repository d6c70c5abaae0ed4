/*
 * Holds the choices and fees for one copy request and raises change notifications so bound views
 * can refresh. The number of copies, an optional comma-separated page range and the document's
 * page count feed TotalCopiesPageCount, which is multiplied by the per-page fee to give the copy
 * fee. The certified fee is added only when certification is on. The page range text is reparsed
 * on every read by SinglePagesInPageRange and NumberofFullCopiesInPageRange rather than stored as
 * pages. SinglePagesInPageRange also sets a flag that PageRangeInValid reads right after, so
 * validation has to go through that call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public class CopyInfo : INotifyPropertyChanged
    {        
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _usePlatPrinter;
        private long _feeId;

        /// <summary>
        /// Defaults give one copy, one certified copy, and fees of 1 per page and 2 per certified
        /// copy.
        /// </summary>
        private int _numberofCopies = 1;
        private int _certifiedCopies = 1;
        private bool _certifyCopies;
        private int _numberofDocumentPages;
        private string _pageRange = "";
        private bool _usePageRange;
        private decimal _perPageCopyFee = 1;
        private decimal _perCertifiedCopyFee = 2;
        /// <summary>
        /// Set by each SinglePagesInPageRange call when a segment without a hyphen is not a
        /// positive number; only PageRangeInValid reads it.
        /// </summary>
        private bool _foundZeroPage;

        public bool UsePlatPrinter
        {
            get
            {
                return _usePlatPrinter;
            }
            set
            {
                _usePlatPrinter = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UsePlatPrinter"));
                }
            }
        }

        public long FeeId
        {
            get
            {
                return _feeId;
            }
            set
            {
                _feeId = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FeeId"));
                }
            }
        }

        public int NumberofCopies
        {
            get
            {
                return _numberofCopies;
            }
            set
            {
                _numberofCopies = value;
                if (PropertyChanged != null)
                {
                    // The page total and the certified allowance both scale with the copy count,
                    // so their bindings are told to refresh as well.
                    PropertyChanged(this, new PropertyChangedEventArgs("NumberofCopies"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TotalCopiesPageCount"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowCertifiedCopy"));                    
                }
                // When the number of copies goes down, lower the number of certified copies too.
                if (_certifiedCopies > _numberofCopies)
                {
                    // For example, with 3 certified copies, setting copies to 2 lowers the
                    // certified count to 2; this clamp runs even when no handler is attached.
                    CertifiedCopies = _numberofCopies;
                }
                // Keeps at least one certified copy whenever copies exist: setting copies to 0
                // clamps certified to 0, and then setting copies to 2 raises it back to 1 here.
                if (_numberofCopies > 0 && _certifiedCopies == 0)
                {
                    CertifiedCopies = 1;
                }
            }
        }

        public int CertifiedCopies
        {
            get
            {
                return _certifiedCopies;
            }
            set
            {
                _certifiedCopies = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CertifiedCopies"));
                }
            }
        }

        /// <summary>
        /// True when fewer certified copies than total copies are chosen, for example 3 copies with
        /// 1 certified.
        /// </summary>
        public bool HasUnCertifiedCopies
        {
            get
            {
                return NumberofCopies > CertifiedCopies;
            }
        }

        public bool CertifyCopies
        {
            get
            {
                return _certifyCopies;
            }
            set
            {
                _certifyCopies = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CertifyCopies"));
                }
            }
        }

        public string PageRange
        {
            get
            {
                return _pageRange;
            }
            set
            {
                _pageRange = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PageRange"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowCertifiedCopy"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TotalCopiesPageCount"));
                }
            }
        }

        public int NumberofDocumentPages
        {
            get
            {
                return _numberofDocumentPages;
            }
            set
            {
                _numberofDocumentPages = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NumberofDocumentPages"));
                }
            }
        }

        /// <summary>
        /// Plain auto-property that raises no change notification, even though AllowCertifiedCopy
        /// reads it.
        /// </summary>
        public bool ShowEditCopyFeeForNewSearchDocument { get; set; }

        public bool UsePageRange
        {
            get
            {
                return _usePageRange;
            }
            set
            {
                _usePageRange = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UsePageRange"));
                    PropertyChanged(this, new PropertyChangedEventArgs("UseAllPages"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowCertifiedCopy"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TotalCopiesPageCount"));
                }
            }
        }

        public decimal PerPageCopyFee
        {
            get
            {
                return _perPageCopyFee;
            }
            set
            {
                _perPageCopyFee = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PerPageCopyFee"));
                }
            }
        }

        public decimal PerCertifiedCopyFee
        {
            get
            {
                return _perCertifiedCopyFee;
            }
            set
            {
                _perCertifiedCopyFee = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PerCertifiedCopyFee"));
                }
            }
        }

        /// <summary>
        /// Shares _usePageRange with UsePageRange as its inverse, so setting either one flips the
        /// other and both names are raised.
        /// </summary>
        public bool UseAllPages
        {
            get
            {
                return !_usePageRange;
            }
            set
            {
                _usePageRange = !value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UseAllPages"));
                    PropertyChanged(this, new PropertyChangedEventArgs("UsePageRange"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowCertifiedCopy"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TotalCopiesPageCount"));
                }
            }
        }

        /// <summary>
        /// Outside that screen, certification is allowed only while NumberofCertifiedCopiesAllowed
        /// is positive, so a page range with no full run from page 1 to the last page turns it off.
        /// </summary>
        public bool AllowCertifiedCopy
        {
            get
            {               
                return ShowEditCopyFeeForNewSearchDocument ||  // If we're in the new search screen, don't  try to check validity here too - not all the info is there
                    NumberofCertifiedCopiesAllowed() > 0;
            }
        }

        /// <summary>
        /// With a range, this counts the listed pages with duplicates included: the range "1-3,5"
        /// gives 4 pages, and 2 copies give 8. Without a range, 2 copies of a 10-page document give
        /// 20.
        /// </summary>
        public int TotalCopiesPageCount
        {
            get
            {
                if (UsePageRange)
                {
                    return NumberofCopies * SinglePagesCount();
                }
                return NumberofCopies * NumberofDocumentPages;
            }
        }
        /// <summary>
        /// With the default fee of 1 per page, 8 total pages cost 8.
        /// </summary>
        public decimal CopyFeeTotal()
        {
            return (PerPageCopyFee * TotalCopiesPageCount);
        }

        /// <summary>
        /// Charged per certified copy, not per page: 2 certified copies at the default fee of 2
        /// cost 4. Nothing is charged when CertifyCopies is off.
        /// </summary>
        public decimal CertifiedCopyFeeTotal()
        {
            if (CertifyCopies)
            {
                return PerCertifiedCopyFee * CertifiedCopies;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Sum of both parts; the examples above give 8 + 4 = 12.
        /// </summary>
        public decimal TotalFees()
        {
            return CopyFeeTotal() + CertifiedCopyFeeTotal(); 
        }

        public int NumberofCertifiedCopiesAllowed()
        {
            //Only issue is if a page-run includes the full document; if so, that's only a "full copy". If it's not the full document,
            // it can't be considered an actual copy. The logic is that if they want the whole doc, they can get it without the run.
            if (UsePageRange)
            {
                // For example, a 10-page document with the range "1-10,3" holds one full run, so 2
                // copies allow 2 certified copies; the range "2-10" allows none.
                return (NumberofCopies * NumberofFullCopiesInPageRange());
            }
            return (NumberofCopies);
        }

        /// <summary>
        /// Counts hyphenated segments that run exactly from 1 to NumberofDocumentPages. Single
        /// pages, other runs and segments with more than one hyphen add nothing, and the same full
        /// run listed twice counts twice.
        /// </summary>
        public int NumberofFullCopiesInPageRange()
        {
            if (PageRange.IsEmpty())
            {
                return 0;
            }
            int pagesFoundSoFar = 0;
            string[] pageArray = PageRange.Split(',');
            foreach (string page in pageArray)
            {
                if (page.Contains('-'))
                {
                    string[] range = page.Split('-');
                    if (range.Length == 2)
                    {
                        int startVal = 0;
                        int endVal = 0;
                        // A start that fails to parse is left at 0 and so never matches page 1.
                        int.TryParse(range[0], out startVal);
                        int.TryParse(range[1], out endVal);
                        //Only count start page 1, end page == total pages.
                        if (startVal == 1 && endVal == NumberofDocumentPages)
                        {
                            pagesFoundSoFar++;
                        }                       
                    }
                }
            }
            return pagesFoundSoFar;
        }


        /// <summary>
        /// Reparses PageRange on each call, so it also resets and may set _foundZeroPage.
        /// </summary>
        public int SinglePagesCount()
        {
            return SinglePagesInPageRange().Count;
        }

        /// <summary>
        /// Expands the range text into page numbers in the order listed, keeping duplicates:
        /// "5,2-4,2" gives 5, 2, 3, 4, 2.
        /// </summary>
        public List<int> SinglePagesInPageRange()
        {
            // Reset first so the flag reflects only this parse.
            _foundZeroPage = false;
            List<int> pagesFound = new List<int>();
            if (PageRange.IsEmpty())
            {
                return pagesFound;
            }
            string[] pageArray = PageRange.Split(',');
            foreach (string page in pageArray)
            {
                if (page.Contains('-'))
                {
                    string[] range = page.Split('-');
                    if (range.Length == 2)
                    {
                        int startVal = 0;
                        int endVal = 0;
                        int.TryParse(range[0], out startVal);
                        int.TryParse(range[1], out endVal);
                        // Adds nothing for reversed runs such as "5-3" or for runs starting at 0,
                        // and unlike single values these do not set the zero-page flag. For
                        // example, "2-4" adds 2, 3 and 4.
                        for (int pageOn = startVal; pageOn <= endVal && pageOn > 0 && startVal <= endVal; pageOn++)
                        {
                            pagesFound.Add(pageOn);
                        }
                    }
                }
                else
                {
                    int pageVal = 0;
                    // Text that is not a number, including an empty segment left by a trailing
                    // comma, parses to 0 and so raises the flag below.
                    int.TryParse(page, out pageVal);
                    if (pageVal > 0)
                    {
                        pagesFound.Add(pageVal);
                    }
                    else
                    {
                        _foundZeroPage = true;
                    }
                }
            }
            return pagesFound;
        }

        /// <summary>
        /// True when the range is unusable: a listed page below 1 or past the document's last page,
        /// no pages at all, or a single value that is non-positive or unparsable. For example,
        /// "2,7" on a 5-page document is invalid.
        /// </summary>
        public bool PageRangeInValid()
        {
            List<int> pagesFound = SinglePagesInPageRange();
            foreach (int pageOn in pagesFound)
            {
                if (pageOn < 1 || pageOn > NumberofDocumentPages)
                {
                    return true;
                }
            }
            // The flag is read only after the call above has refreshed it.
            return (pagesFound.Count == 0 || _foundZeroPage);
        }
    }
}
