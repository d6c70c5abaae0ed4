using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public partial class BelmeTroService
    {
        /// <summary>
        /// Loads the DorvoVel files of the input share, at most batchCount of them (no limit at zero
        /// or less). Each file's root holds one package per child element; the rows are numbered
        /// from 1. Returns false when files were found, true when the share was empty.
        /// </summary>
        private bool ProcessDorvoVelFiles(string inputDirectory, string outputDirectory, int batchCount)
        {
            var fileNames = Directory.GetFiles(inputDirectory, "*.xml").ToList();
            if (fileNames.Count == 0)
                return true;
            WriteToLandmarkLog($"belmeTro DorvoVel file loader found {fileNames.Count} files to process.");
            if (batchCount > 0)
                fileNames = fileNames.Take(batchCount).ToList();
            foreach (var f in fileNames)
            {
                long row = 0;
                foreach (var package in XDocument.Load(f).Root.Elements())
                {
                    row++;
                    ProcessXmlFileLoadDorvovel(f, outputDirectory, row, GetBelmeTroItemForFilePackage(package.ToString(), DateTime.Now));
                }
            }
            return false;
        }

        /// <summary>
        /// A package is pending when its GSCCCA filing shows in the GSCCCA call log, that is, it
        /// was taken from the provider's pending queue.
        /// </summary>
        private bool IsPackageInPendingStateFromLog(string crossrefnum)
        {
            var filingId = _belmetroRepository.GetGSCCCAFilingFromCrossRef(crossrefnum);
            return !filingId.IsEmpty() && _belmetroRepository.GetGSCCCALogs(new GSCCCASearchFilter { FilingID = filingId }).Any();
        }
    }
}
