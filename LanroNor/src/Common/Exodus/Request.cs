/*
 * Base request carrying an Id, which the constructor leaves unset for the caller to fill.
 */
using System;

namespace LanroNor.Common.Exodus
{
    public abstract class Request
    {
        public Guid Id { get; set; }

        protected Request()
        {
            
        }
    }
}
