using System;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// One log entry sent by a client.
    /// </summary>
    public class LogDTO
    {
        public DateTime Date { get; set; }
        public string Level { get; set; }
        public string Exception { get; set; }
        public string Message { get; set; }
        public string Logger { get; set; }
    }
}
