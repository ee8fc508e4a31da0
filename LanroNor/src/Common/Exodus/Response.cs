/*
 * Base reply in which each instance gets a fresh Guid Id. The request-taking constructor also
 * copies the request's Id into RequestId, so responseTo must not be null.
 */
using System;

namespace LanroNor.Common.Exodus
{
    public abstract class Response
    {
        public Guid Id { get; }
        public Guid RequestId { get; set; }

        protected Response()
        {
            Id = Guid.NewGuid();
        }

        protected Response(Request responseTo)
            : this()
        {
            RequestId = responseTo.Id;
        }
    }
}
