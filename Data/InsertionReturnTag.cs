/*
 * Stores a tag that pairs a resource ID and channel number with three display-name strings, all
 * fixed at construction since every setter is private and only the constructor assigns them.
 */
namespace MixingConsole.Data
{
    /// <summary>
    /// タグ情報
    /// </summary>
    public class InsertionReturnTag
    {
        /// <summary>
        /// リソースID
        /// </summary>
        public RESOURCE_ID ResourceID { get; private set; }

        /// <summary>
        /// チャンネル番号
        /// </summary>
        public byte ChNo { get; private set; }

        /// <summary>
        /// システム上表示名１
        /// </summary>
        public string SystemName1 { get; private set; }

        /// <summary>
        /// システム上表示名２-１
        /// </summary>
        public string SystemName2_1 { get; private set; }

        /// <summary>
        /// システム上表示名２-２
        /// </summary>
        public string SystemName2_2 { get; private set; }

        /// <summary>
        /// Chains to the internal constructor with GE_RSC_NON, channel 0 and empty names, so the
        /// strings start non-null.
        /// </summary>
        public InsertionReturnTag()
            : this(RESOURCE_ID.GE_RSC_NON, 0, "", "", "")
        {
        }

        /// <summary>
        /// Stores each argument unchanged with no checks, so a null name passes through.
        /// </summary>
        internal InsertionReturnTag(RESOURCE_ID ResourceID, byte ChNo,
            string SystemName1, string SystemName2_1, string SystemName2_2)
        {
            this.ResourceID = ResourceID;
            this.ChNo = ChNo;
            this.SystemName1 = SystemName1;
            this.SystemName2_1 = SystemName2_1;
            this.SystemName2_2 = SystemName2_2;
        }
    }
}
