/*
 * Declares the data-access contract for AlphaPage entities on top of the generic IRepository. It
 * adds AlphaIndex listing and loading, and page lookups by sequence number, index string, book,
 * additions, or section, town and range. Several queries come in pairs for the same arguments. One
 * member returns AlphaPage lists, and its twin, whose name ends in FromAlphaPageDirectory, returns
 * AlphaPageDirectory rows or name strings. Filtered searches take an AlphaSearchFilter, and one
 * method takes a free-form SQL string.
 */
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    public interface IAlphaPageRepository : IRepository<AlphaPage>
    {
        List<AlphaIndex> GetIndexes();
        AlphaIndex LoadIndex(AlphaIndex alphaIndex);
        AlphaPage GetBySequenceNumber(AlphaIndex alphaIndex, int sequenceNumber);
        AlphaPage GetByIndex(AlphaIndex alphaIndex, string index);
        List<AlphaPage> GetViaFreeFormSqlStatment(string sql);
        List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName);
        List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName);
        List<AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions);
        List<AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions);
        List<AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range);
        List<AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range);
        List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book);
        List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter);
        List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter);
    }
}
