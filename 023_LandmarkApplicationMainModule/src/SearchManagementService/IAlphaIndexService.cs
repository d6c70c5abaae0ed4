/*
 * Declares the contract for browsing alpha indexes: callers list the indexes, load one, find a
 * page in it by sequence number or by index string, and get that page's image as raw, PNG or PDF
 * bytes. It also offers string-parameter queries and AlphaSearchFilter queries, several in pairs
 * that take the same arguments but return AlphaPage or AlphaPageDirectory lists.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Landmark.Application.MainModule.SearchManagementService
{
    public interface IAlphaIndexService : IInitLandmarkConnection
    {
        List<AlphaIndex> GetIndexes();
        /// <summary>
        /// Returns an AlphaIndex rather than void, so callers should keep the returned object,
        /// because the contract allows either the filled-in argument or a new instance.
        /// </summary>
        AlphaIndex LoadIndex(AlphaIndex alphaIndex);
        /// <summary>
        /// Pages can be located two ways, by an int sequence number or by a string index value, and
        /// both are scoped to the given AlphaIndex.
        /// </summary>
        AlphaPage GetBySequenceNumber(AlphaIndex alphaIndex,int sequenceNumber);
        AlphaPage GetByIndex(AlphaIndex alphaIndex, string index);
        byte[] GetImage(AlphaPage alphaPage);
        byte[] GetImageAsPNG(AlphaPage alphaPage);
        byte[] GetImageAsPDF(AlphaPage alphaPage);
        List<AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions);
        List<AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range);
        List<AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range);
        List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book);
        List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName);
        List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName);
        List<AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions);
        List<AlphaPage> GetViaFreeFormSqlStatment(string sql);
        List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter);
        List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter);
    }
}
