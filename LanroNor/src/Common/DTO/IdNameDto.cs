/*
 * Generic pair of an integer id and a display name.
 */
namespace LanroNor.Common.DTO
{
    public class IdNameDto
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
