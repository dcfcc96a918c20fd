using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Base of every command body sent or received on the console link. ComDataManager and the
    /// send threads read the body through ToByte() and the NT110 header command id through
    /// CmdHeaderKind; each command overrides both.
    /// </summary>
    [Serializable]
    public class BaseData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BaseData()
        {
        }

        /// <summary>
        /// Body bytes of the command. A command without a body sends none.
        /// </summary>
        public virtual byte[] ToByte()
        {
            return new byte[0];
        }

        /// <summary>
        /// Command id written into the NT110 header (0 = none)
        /// </summary>
        public virtual ushort CmdHeaderKind
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// Base of every table: a table serializes itself into DEF_TBL_SIZE bytes.
    /// </summary>
    [Serializable]
    public abstract class BaseTableData
    {
        /// <summary>
        /// Table bytes
        /// </summary>
        public abstract byte[] ToByte();
    }
}
