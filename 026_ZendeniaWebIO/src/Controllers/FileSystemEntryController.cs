/*
 * Exposes a POST endpoint that returns names from a file system store. The criteria are serialized
 * to JSON and passed, together with the store id and GetNamesHelper.GetNamesAsync, to
 * SystemWebContext.Current.GetItemsAsync, and the result is sent back as 200 OK.
 */
namespace Zendenia.Web.IO.Controllers
{
    using Zendenia.IO.Data;
    using Zendenia.Web;
    using Zendenia.Web.IO;
    using Zendenia.Web.IO.Data;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;

    public class FileSystemEntryController : ApiController
    {
        #region Public methods

        [Route("api/V1/NetFileSystem/{StoreId}/FileSystemEntry/GetNames")]
        [HttpPost]
        public async Task<HttpResponseMessage> GetNames(string storeId, [FromBody] GetNamesContext criteria)
        {
            try
            {
                var response = await SystemWebContext.Current.GetItemsAsync(storeId, Zendenia.Serialization.JavaScriptObjectNotation.Format(criteria), GetNamesHelper.GetNamesAsync);
                return this.Request.CreateResponse(HttpStatusCode.OK, response);
            }
            catch (Exception exc)
            {
                // Any exception becomes a 417 Expectation Failed response whose body holds one
                // ExceptionMessage entry with the exception's message, instead of being allowed to
                // propagate.
                var error = new Dictionary<string, string> { } as IDictionary<string, string>;
                error.Add("ExceptionMessage", exc.Message);
                return this.Request.CreateResponse(HttpStatusCode.ExpectationFailed, error);
            }
        }
        #endregion
    }
}
