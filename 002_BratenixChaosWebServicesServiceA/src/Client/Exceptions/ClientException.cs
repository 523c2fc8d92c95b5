/*
 * Represents a failed HTTP call by keeping its status code and, when a response body is given,
 * trying to read a structured error from it. The body is parsed as a JSON object, its "Message" or
 * "message" entry is parsed again as an error DTO, and the error assembler turns that into the
 * model error. Any failure during this parsing is swallowed, so Error stays null and the exception
 * is still built.
 */
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Error;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions
{
    public class ClientException : Exception
    {
        public ClientException(HttpStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        public ClientException(HttpStatusCode statusCode, string message, HttpContent content) : this(statusCode, message)
        {
            // Without content no parsing is attempted and Error keeps its default of null.
            if (content != null)
            {
                try
                {
                    Error = DeserializeContentAsSingleError(content);
                }
                catch (Exception) { /* nop */ }
            }
        }

        public HttpStatusCode StatusCode { get; }

        public IError Error { get; }
		
        protected readonly JsonSerializer Serializer;

        private IError DeserializeContentAsSingleError(HttpContent content)
        {
            // Blocks on the read task to get the whole body as one string.
            var jsonObject = JsonConvert.DeserializeObject<Dictionary<string, object>>(content.ReadAsStringAsync().Result);
            object value = null;
            // When both keys exist, the capitalised "Message" wins.
            if (jsonObject.ContainsKey("Message"))
                value = jsonObject["Message"];
            else if (jsonObject.ContainsKey("message"))
                value = jsonObject["message"];
            var msgValue = value?.ToString() ?? "";
            var errorDto = JsonConvert.DeserializeObject<ErrorDto>(msgValue);
            return ErrorAssembler.AsModel(errorDto);
        }
    }
}
