using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    /// <summary>
    /// The documents of a Package, in the order they were added.
    /// </summary>
    public class BelmeTroDocumentCollection : Collection<BelmeTroDocument>
    {
        public BelmeTroDocument AddDocument(BelmeTroDocument document)
        {
            Add(document);
            return document;
        }

        public BelmeTroDocument GetItem(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Every page of every file of every document, joined into one multi-page TIFF.
        /// </summary>
        public byte[] GetMultipage(int saveFormat)
        {
            var pages = new List<byte[]>();
            foreach (BelmeTroDocument document in this)
                foreach (BelmeTroFile file in document.Files)
                    pages.AddRange(file.GetFramesAsPages(saveFormat));
            return BelmeTroTIFF.ConvertSinglePageTIFsToMultiPageTIF(ref pages);
        }
    }
}
