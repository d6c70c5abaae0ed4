/*
 * Builds one SQL text per call to search certificate rows in the torren table, and runs it through
 * the unit of work's ExecuteQuery, mapping the rows onto TorrenSearchResult. When the filter has
 * no DocParcelSearch, each supplied criterion is ANDed into the WHERE clause, mostly as named
 * SqlParameters. Otherwise, one OR-joined clause per parcel id selects the latest certificate
 * whose legal description contains that id. The ordering column is chosen while criteria are
 * added: owner name first, then subdivision, and certificate number by default. The constructor
 * stores the unit of work and trace manager that the query path uses.
 */
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using System;
using System.Collections.Generic;
using System.Linq;


using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.Data.SqlClient;


namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
     public class TorrenSearchRepository :  ITorrenSearchRepository
    {
        #region Properties

        LandmarkConnection _connection;
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        private readonly ITraceManager _TraceManager = null;

        #endregion

        #region Constructor

       
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ISettingRepository _settingRepository;
        /// <summary>
        /// Throws when unitOfWork or traceManager is null. settingRepository is stored without a
        /// check, so it may be null. A trace line is written once the fields are set.
        /// </summary>
        public TorrenSearchRepository(
            ISettingRepository settingRepository,
                    IMainModuleUnitOfWork unitOfWork,
                    ITraceManager traceManager)
        {
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");
            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _settingRepository = settingRepository;

            _TraceManager.TraceInfo("Construct TorrenSearchRepository");
        }
        #endregion

        #region Methods
        #endregion

       /// <summary>
       /// filter must be non-null, because DocParcelSearch is read from it straight away. The
       /// result is materialized into a list, which is empty when nothing matches.
       /// </summary>
       public List<TorrenSearchResult> GetTorrenResults(TorrenSearchFilter filter)
       {
         

           // OwnerName joins every party FullName for the certificate into one string with ", ".
           // STUFF drops the leading character, and the replace turns the XML-escaped "&amp;" back
           // into an ampersand. With parties A and B, the result is " A, B".
           string rawSql = @"

                    select DISTINCT
                       t.Id as TorrenId,
                       Currentcertificatenumber as CertificateNumber,
                       CurrentCertificateDate as CertificateDate,
	                   CurrentBookNumber as VolumeNumber,
	                   CurrentPageNumber as PageNumber,
	   
	                   replace(ISNULL(STUFF((
                                                  select ', ' +  p.FullName
                                                  from         TorrenParty     p      with(nolock)                               
                                                  where p.TorrenId = t.Id
                                                  FOR XML PATH('')
                                                  ),1,1,''),''),'&amp;','& ') as OwnerName,
	   
	                   [Status],
	                   Section,
	                   Township,
	                   [Range],
	                   Subdivision as Additions


                    from torren t with(nolock)

                        ";
           // queryWhere starts empty, and each criterion checks that emptiness to choose " WHERE "
           // or " AND ". Whichever criterion applies first opens the clause. For example,
           // CertNumFrom 100 with Volume 5 gives " WHERE Currentcertificatenumber >= 100 AND
           // CurrentBookNumber = 5".
           string queryWhere = "";
           string queryOrderby = "";
           List<SqlParameter> parameters = new List<SqlParameter>();

        if (filter.DocParcelSearch == null)
        {
        
           
            // The owner criterion is a join, not a WHERE term, so it goes straight onto rawSql
            // ahead of queryWhere. It is a prefix match on FullName. A certificate with several
            // matching parties yields several joined rows, and the DISTINCT in the select
            // collapses them. It also fixes ordering to OwnerName, which the Additions branch will
            // not override.
            if (!filter.OwnerName.IsEmpty())
           {
               rawSql += "  inner join TorrenParty   p with(nolock) on t.Id = p.TorrenId and p.FullName like @ownerName + '%'";
               parameters.Add(new SqlParameter("@ownerName", filter.OwnerName.NullSafeTrim()));
                queryOrderby = "OwnerName";
            }


            


            // A null or zero bound fails the lifted comparison and adds nothing. The integer value
            // is written into the SQL text as a literal rather than passed as a parameter.
            if (filter.CertNumFrom > 0)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Currentcertificatenumber >= " + filter.CertNumFrom.GetValueOrDefault().ToString();
            }
           
            if (filter.CertNumTo > 0)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE ";else queryWhere += " AND ";
                queryWhere += "Currentcertificatenumber <= " + filter.CertNumTo.GetValueOrDefault().ToString();
            }

            // A null DateFrom compares false against MinValue, so no date criterion is added. The
            // same holds for DateTo below.
            if (filter.DateFrom > DateTime.MinValue)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "CurrentCertificateDate >= @dateFrom";
                parameters.Add(new SqlParameter("@dateFrom", filter.DateFrom.GetValueOrDefault()));
            }

            if (filter.DateTo > DateTime.MinValue)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "CurrentCertificateDate <= @dateTo";
                parameters.Add(new SqlParameter("@dateTo", filter.DateTo.GetValueOrDefault()));
            }

            // Volume and Page also go in as literal integers and are skipped when null or zero.
            if (filter.Volume > 0)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "CurrentBookNumber = " + filter.Volume.GetValueOrDefault().ToString();
            }

            if (filter.Page > 0)
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "CurrentPageNumber = " + filter.Page.GetValueOrDefault().ToString();
            }

            // AFN is an exact match on DocumentClerkFileNumber after trimming.
            if (!filter.AFN.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "DocumentClerkFileNumber = @afn";
                parameters.Add(new SqlParameter("@afn", filter.AFN.NullSafeTrim()));
            }

            // Additions is a prefix match on Subdivision. It becomes the sort column only when no
            // owner name set one first.
            if (!filter.Additions.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Subdivision  like @additions + '%'";
                parameters.Add(new SqlParameter("@additions", filter.Additions.NullSafeTrim()));
                if (queryOrderby.IsEmpty()) queryOrderby = "Subdivision";
            }
            if (!filter.Lots.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Lots = @lots";
                parameters.Add(new SqlParameter("@lots", filter.Lots.NullSafeTrim()));
            }
            if (!filter.Block.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Block = @block";
                parameters.Add(new SqlParameter("@block", filter.Block.NullSafeTrim()));
            }
            if (!filter.Section.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Section = @section";
                parameters.Add(new SqlParameter("@section", filter.Section.NullSafeTrim()));
            }
            if (!filter.Township.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Township = @township";
                parameters.Add(new SqlParameter("@township", filter.Township.NullSafeTrim()));
            }
            if (!filter.Range.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "Range = @range";
                parameters.Add(new SqlParameter("@range", filter.Range.NullSafeTrim()));
            }
          
            // Legal is a contains match: the trimmed text may appear anywhere in LegalDescription.
            if (!filter.Legal.IsEmpty())
            {
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " AND ";
                queryWhere += "LegalDescription like '%' + @legal + '%'";
                parameters.Add(new SqlParameter("@legal", filter.Legal.NullSafeTrim()));
            }
           
        }
        else
        {
            // In parcel mode every other filter field is ignored. Each non-empty ParcelId gets its
            // own numbered parameter, @parcel0, @parcel1 and so on, used twice in its clause. The
            // subquery keeps only rows whose certificate date equals the latest date among all
            // torren rows containing that id. If no parcel has an id, queryWhere stays empty and
            // every row is returned.
            int parcelIndex = 0;
            foreach (var item in filter.DocParcelSearch.DocumentLegals.Where(t => !t.ParcelId.IsEmpty()))
            {
                string parcelParameter = "@parcel" + parcelIndex.ToString();
                parcelIndex++;
                if (queryWhere.IsEmpty()) queryWhere = " WHERE "; else queryWhere += " OR ";
                queryWhere += @" (isnull(LegalDescription,'') like '%' + " + parcelParameter + @" + '%'
                            and CurrentCertificateDate= (select max(CurrentCertificateDate) from torren  where isnull(LegalDescription,'') like '%' + " + parcelParameter + " + '%')) ";
                parameters.Add(new SqlParameter(parcelParameter, item.ParcelId.NullSafeTrim()));
            }
        }

        // Certificate number is the fallback order when neither the owner nor the Additions branch
        // chose a column.
        if (queryOrderby.IsEmpty()) queryOrderby = "Currentcertificatenumber";
        rawSql += queryWhere + " order by " + queryOrderby;
        // The parameters gathered alongside the text are passed together with it. ToList forces
        // execution here, inside the call.
        var result = _CurrentUoW.ExecuteQuery<TorrenSearchResult>(rawSql, parameters.ToArray());
        var entities = result.ToList();
        return entities;


        }
       
    }


    
}
