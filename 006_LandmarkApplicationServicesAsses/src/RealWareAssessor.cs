/*
 * Submits a recorded document as a sale to a JSON web endpoint, using the settings stored by Init,
 * which must run before Submit. Submit first asks the endpoint for a sale under the request's
 * clerk file number for the current year. If none comes back, it builds a new SalesToDo from the
 * request, and either result is then PUT as a one-element array to the current year's sales list.
 * Each HTTP call blocks on Result and uses a fresh client built from the stored endpoint and
 * optional bearer token. Failed responses become a SubmitResponse with HasError set and a readable
 * description.
 */
using Landmark.Application.Services.Assessor.RealWareAssessor.Entities;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Landmark.Application.Services.Assessor.RealWareAssessor
{
    public partial class RealWareAssessor : IAssessorProviderRepository
    {
        /// <summary>
        /// Null until Init runs. GetHttpClient reads it, so calling Submit first throws inside the
        /// try and comes back as an error response.
        /// </summary>
        private AssessorRepositorySetting _settings;
        public RealWareAssessor()
        {

        }

        public AssessorRepositorySetting Settings
        {
            get => _settings;
        }

        public void Init(AssessorRepositorySetting settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Returns null when the request is null. Any exception from the HTTP calls, reading or
        /// building is caught and returned as HasError with the full exception text, so callers
        /// receive a response instead of an exception.
        /// </summary>
        public SubmitResponse Submit(SubmitRequest request)
        {
            SubmitResponse response = null;

            if (request != null)
            {
                try
                {
                    // A non-success lookup yields null rather than an error, so a failed lookup
                    // leads to building a new sale.
                    var existingSale = GetExistingSale(request.ClerkFileNumber);
                    // A found sale is sent back exactly as fetched; request values are applied
                    // only when a new sale is built.
                    var item = existingSale == null ? GetSalesToDoFromSubmitRequest(request) : existingSale;

                    if (item != null)
                        response = SubmitItem(item);
                }
                catch (Exception ex)
                {
                    response = new SubmitResponse()
                    {
                        HasError = true,
                        ErrorDescription = ex.ToString()
                    };


                }
            }

            return response;
        }


        private SubmitResponse SubmitItem(SalesToDo sales)
        {
            SubmitResponse result = null;

            using (var client = GetHttpClient())
            {
                // The year is taken from the local date at call time, the same year the lookup
                // uses.
                string uri = string.Format("api/biz/salestodo/{0}", DateTime.Today.Year); //All to one year

                // The endpoint takes an array, so the single item is wrapped. Result blocks until
                // the PUT finishes, and the using block disposes the response afterwards.
                using (HttpResponseMessage response = client.PutAsJsonAsync(uri, new SalesToDo[] { sales }).Result)
                {
                    result = ProcessHttpResult(response);
                }
            }

            return result;
        }

        /// <summary>
        /// Looks the sale up by reception number and current year. The client here is not in a
        /// using block, and any failure status returns null.
        /// </summary>
        private SalesToDo GetExistingSale(string receptionNumber)
        {
            HttpClient client = GetHttpClient();

            var url = string.Format("api/biz/salestodo/{0}/{1}", receptionNumber, DateTime.Today.Year);

            HttpResponseMessage message = client.GetAsync(url).Result;

            return ProcessHttpResponse<SalesToDo>(message);

        }



        /// <summary>
        /// A success status yields HasError false without reading the body.
        /// </summary>
        private SubmitResponse ProcessHttpResult(HttpResponseMessage httpResponse)
        {
            SubmitResponse result = null;

            if (httpResponse.IsSuccessStatusCode)
            {
                result = new SubmitResponse()
                {
                    HasError = false
                };
            }
            else
            {
                result = ProcessErrorResponse(httpResponse);
            }

            return result;
        }

        /// <summary>
        /// On success the body is deserialized as T. On failure the error body is still read and
        /// parsed but then dropped, and default(T) is returned, which is null for SalesToDo.
        /// </summary>
        private T ProcessHttpResponse<T>(HttpResponseMessage httpResponse)
        {

            if (httpResponse.IsSuccessStatusCode)
            {
                return httpResponse.Content.ReadAsAsync<T>().Result;
            }
            else
            {
                ProcessErrorResponse(httpResponse);
                return default(T);
            }
        }

        /// <summary>
        /// Wrapper so the error will not be lost after my processing
        /// </summary>
        /// <param name="httpResponse"></param>
        /// <returns></returns>
        private SubmitResponse ProcessErrorResponse(HttpResponseMessage httpResponse)
        {
            // Produces one of three outcomes: the parsed message with any ModelState lines, the
            // parse exception text, or the status code with its reason phrase.
            var result = new SubmitResponse();

            var content = httpResponse.Content.ReadAsStringAsync().Result;
            ValidationError error = null;

            //try to read message
            try
            {
                error = JsonConvert.DeserializeObject<ValidationError>(content);
            }
            catch (Exception ex)
            {
                // Parsing failed, so error stays null. Because HasError is already true, the
                // status-code branch below does not overwrite this text.
                result.ErrorDescription = ex.ToString();
                result.HasError = true;
            }


            if (error != null)
            {
                result.HasError = true;
                result.ErrorDescription = error.Message;

                if (error.ModelState != null)
                    foreach (var v in error.ModelState)
                    {
                        // For example, Message "Invalid" with ModelState
                        // {"Sale.ReceptionNo":["required"]} gives "Invalid", then a new line with
                        // "     Sale.ReceptionNo - required".
                        result.ErrorDescription += string.Format(Environment.NewLine + "     {0} - {1}", v.Key, string.Join(",", v.Value));
                    }
            }
            else if (!result.HasError)
            {
                result.HasError = true;
                // Reached when the body parses to null, such as the JSON literal null; a 404 then
                // reads "404 Not Found".
                result.ErrorDescription = string.Format("{0} {1}", (int)httpResponse.StatusCode, httpResponse.ReasonPhrase);
            }

            return result;
        }


        /// <summary>
        /// Builds a new client for each call. The relative paths above are joined to BaseAddress by
        /// standard Uri rules, so an endpoint with a path needs a trailing slash to keep its last
        /// segment.
        /// </summary>
        private HttpClient GetHttpClient()
        {

            var client = new HttpClient();

            client.BaseAddress = new Uri(Settings.Endpoint);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Five minutes, so a slow endpoint blocks the calling thread for up to that long per
            // request.
            client.Timeout = new TimeSpan(0, 5, 0);
            // The Authorization header is added only when a non-blank token is configured.
            if (!String.IsNullOrWhiteSpace(Settings.Token))
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Settings.Token);


            return client;
        }






        private SalesToDo GetSalesToDoUpdateFromSubmitRequest(SalesToDo existingSale, SubmitRequest request)
        {

            existingSale.Sale.Grantee = request.GranteeNames.FirstOrDefault();
            existingSale.Sale.Grantor = request.GrantorNames.FirstOrDefault();


            foreach (var doc in existingSale.Sale.SalesDocuments)
            {
                //just to make sure we have a chnage before save
                doc.Title += DateTime.Now.ToShortTimeString();
                doc.EntityState = EntityState.Modified;
            }


            return existingSale;
        }

        /// <summary>
        /// Grantee and Grantor take only the first name of each list, or null when a list is empty.
        /// The record date fills both SaleDate and DocumentDate.
        /// </summary>
        private SalesToDo GetSalesToDoFromSubmitRequest(SubmitRequest request)
        {
            SalesToDo result = new SalesToDo()
            {
                Sale = new Entities.Sale()
                {
                    ReceptionNo = request.ClerkFileNumber,
                    EntityState = EntityState.New,

                    SalesDocuments = new List<Entities.SaleDocument>(),


                    Grantee = request.GranteeNames.FirstOrDefault(),
                    Grantor = request.GrantorNames.FirstOrDefault(),


                    DocumentStatus = "1",
                    SaleDate = request.RecordDate,
                    DocumentDate = request.RecordDate,
                    DocumentFee = request.DocumentFee,
                    DeedCode = request.DocType,
                    TimeAdj = 1M
                }
            };


            // Exactly one document is attached. Convert.ToInt64 throws on non-numeric ServiceId
            // text, and Submit's catch reports that as an error.
            result.Sale.SalesDocuments.Add(new Entities.SaleDocument()
            {
                ReceptionNo = request.ClerkFileNumber,
                DocumentID = request.DocumentId.ToString(),
                Title = "",
                JurisdictionID = Convert.ToInt64(_settings.ServiceId),
                LastUpdated = DateTime.Today,
                EntityState = EntityState.New

            });

            return result;
        }


    }
}
