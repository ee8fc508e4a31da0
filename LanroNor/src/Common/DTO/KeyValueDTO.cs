/*
 * Plain pair of strings for passing key and value data.
 */
namespace LanroNor.Common.DTO
{
    public class KeyValueDTO
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
