namespace LanroNor.Common.DTO
{
    /// <summary>
    /// A stored file, such as a carrier's picture thumbnail.
    /// </summary>
    public class AttachmentDTO : BaseEntityDTO
    {
        public byte[] File { get; set; }
    }
}
