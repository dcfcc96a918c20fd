namespace MixingConsole.Data
{
    /// <summary>
    /// タグ情報: an entry of the fixed input source list SystemConst.InputSource[type - 1,
    /// number - 1] (shape of MoniSourceTag, plus whether the source has a head amp).
    /// A constant entry: it is not part of a table and is not serialized.
    /// </summary>
    public class InputSourceTag
    {
        /// <summary>
        /// リソースID
        /// </summary>
        public RESOURCE_ID ResourceID { get; private set; }

        /// <summary>
        /// FormatID
        /// </summary>
        public FormatID enFormatID { get; private set; }

        /// <summary>
        /// Head amp of the source (HA.ON: it has one)
        /// </summary>
        public HA enHA { get; private set; }

        /// <summary>
        /// システム上表示名１
        /// </summary>
        public string SystemName1 { get; private set; }

        /// <summary>
        /// Blank default: no resource, the zero format and head-amp values and an empty name,
        /// never a null string.
        /// </summary>
        public InputSourceTag()
            : this(RESOURCE_ID.GE_RSC_NON, default(FormatID), default(HA), "")
        {
        }

        /// <summary>
        /// Internal, so only this assembly (SystemConst) can build a populated entry.
        /// </summary>
        internal InputSourceTag(RESOURCE_ID ResourceID, FormatID enFormatID, HA enHA, string SystemName1)
        {
            // Values are set once here; private setters keep the entry fixed after construction.
            this.ResourceID = ResourceID;
            this.enFormatID = enFormatID;
            this.enHA = enHA;
            this.SystemName1 = SystemName1;
        }
    }
}
