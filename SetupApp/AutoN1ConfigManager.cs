using System;

using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.IO;


using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.Controls;

namespace MixingConsole.SetupApp
{
    class AutoN1ConfigManager
    {
        public static readonly string className = "AutoN1ConfigManager::";

        /// <summary>
        /// logger
        /// </summary>
        private Logger pLogger = Logger.GetInstance();

        /// <summary>
        /// setup filename
        /// </summary>
        private static readonly string autoN1setupFileBody = "AutoN-1Assign_setup.xml";       

        /// <summary>
        /// result is ok
        /// </summary>
        public static readonly int AUTO_N1_CONFIG_FILE_READ_RESULT_OK = 0;

        /// <summary>
        /// not found xml file
        /// </summary>
        public static readonly int AUTO_N1_CONFIG_FILE_READ_RESULT_FILE_NOT_FOUND = 1;


        /// <summary>
        /// read error
        /// </summary>
        public static readonly int AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR = -1;

        /// <summary>
        /// format error
        /// </summary>
        public static readonly int AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR = -2;

        /// <summary>
        /// assign protect ctrl status
        /// </summary>
        private int autoAssignProtectCrtlStatus;

        /// <summary>
        /// index of N-1 target start
        /// </summary>
        private static readonly int INDEX_START = 0;

        /// <summary>
        /// index of N-1 target count
        /// </summary>
        private static readonly int INDEX_COUNT = 1;

        /// <summary>
        /// auto assign ctrl status of each pattern
        /// </summary>
        private int[] autoAssignOnOffSettingCrtlStatus = new int[DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX];

        /// <summary>
        /// max num of auto assign on off setting pattern
        /// </summary>
        private static readonly int AUTO_ON_OFF_SETTING_PATTERN_MAX = 8;

        /// <summary>
        /// index of bus kind
        /// </summary>
        private static readonly int INDEX_BUS_KIND = 0;

        /// <summary>
        /// index of channel
        /// </summary> 
        private static readonly int INDEX_CH = 1;

        /// <summary>
        /// auto assign N-1 target start/count array
        /// </summary>
        private int[,] autoAssignOnOffSettingStartCount = new int[DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX, 2];

        /// <summary>
        /// auto assign on off setting pattern arrray
        /// </summary>
        private int[,,] autoAssignOnOffSettingArray = new int[DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX, AUTO_ON_OFF_SETTING_PATTERN_MAX, 2];

        /// <summary>
        /// target input info max
        /// </summary>
        private static readonly int TARGET_INPUT_INFO_MAX = 2;

        /// <summary>
        /// index of TR No of float in/out port
        /// </summary>
        private static readonly int INDEX_PROTECT_TR_NO = 0;

        /// <summary>
        /// index of Ch of float in/out port
        /// </summary>
        private static readonly int INDEX_PROTECT_CH = 1;

        /// <summary>
        /// assign protect setting array
        /// </summary>
        private int[,,] autoAssignProtectArray = new int[BusAssignBitmap2Tag.AUTO_ON_OFF_SETTING_N1_MAX, TARGET_INPUT_INFO_MAX, 2];

        /// <summary>
        /// constructor
        /// </summary>
        public AutoN1ConfigManager()
        {
        }

        /// <summary>
        /// SetAutoN1ConfigDataIntoSetupTable
        /// </summary>
        /// <returns>0：OK    -1：NG</returns>
        public int SetAutoN1ConfigDataIntoSetupTable()
        {
            string FUNCTION_NAME = "SetAutoN1ConfigDataIntoSetupTable";

            // The tables are written only after the entire file has parsed without error. Any
            // failure returns before the two Set calls, so the setup tables keep their previous
            // contents.
            int iReadResult = ReadAndParseAutoN1SetupFile();
            if ( iReadResult != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {

                // A missing file is not an error. It is reported to the caller as OK, with no
                // message box, and the tables are left untouched because the file is optional.
                if ( iReadResult == AUTO_N1_CONFIG_FILE_READ_RESULT_FILE_NOT_FOUND ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;
                }

                if ( iReadResult == AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR ) {
                    McMessageBox.Error( Common.Properties.Resources.MSG_ERR_AUTO_N1_CONFIG_FILE_FORMAT_ERROR,
                                         Common.Properties.Resources.CAPTION_ERROR );
                    return iReadResult;
                }

                // Every failure other than a format error is shown with the read-error message.
                // That includes -1 from the exception handlers.
                McMessageBox.Error( Common.Properties.Resources.MSG_INFO_AUTO_N1_CONFIG_FILE_READ_ERROR,
                                     Common.Properties.Resources.CAPTION_ERROR );
                return iReadResult;
            }


            // Both writers read the fields filled by the parse. Patterns whose CTRL_STATUS is 0
            // keep stale sub-fields in the arrays, but those fields are not used, because the
            // writers check the status first.
            SetAutoN1IntoDefParamConsSetupTbl();
            SetAutoN1IntoSrcConsSetupTbl();


            pLogger.Info( className + FUNCTION_NAME + " Auto N-1 Configration file was read normally." );
            McMessageBox.Show( Common.Properties.Resources.MSG_INFO_AUTO_N1_CONFIG_FILE_FINISHED_READING, Common.Properties.Resources.CAPTION_COMPLETE );

            return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;
        }

        /// <summary>
        /// ReadAndParseAutoN1SetupFile
        /// </summary>
        /// <returns>0：OK    other Num：NG</returns>
        public int ReadAndParseAutoN1SetupFile()
        {
            string FUNCTION_NAME = "ParseAutoAssign";

            string logStr = "";
            string nSetupFile;
            int iRslt = 0;

            nSetupFile = Config.SETUP_FILE_PATH + autoN1setupFileBody;

            try {
                // Check whether the setup file exists
                if ( false == File.Exists( nSetupFile ) ) {

                    logStr = string.Format( className + FUNCTION_NAME + " Auto N-1 config file not found.", nSetupFile );
                    pLogger.Info( logStr );
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FILE_NOT_FOUND;
                }

                // Read setup file 
                XmlDocument pXmlDoc = new XmlDocument();
                // Setting the resolver to null stops Load from fetching external DTDs or entities
                // that the file refers to.
                pXmlDoc.XmlResolver = null;
                pXmlDoc.Load( nSetupFile );


                // loop count of AUTO_ASSIGN_CTRL_INFO
                string nTargetTag = "/nt660/autoN-1/AUTO_ASSIGN_CTRL_INFO_";
                // Every AUTO_ASSIGN_CTRL_INFO_n from 1 to N1_AUTO_ASSIGNT_PTN_MAX must be present.
                // If even one is missing, the whole file is rejected as a format error, and
                // nothing is written to the setup tables.
                for ( int i = 1; i <= DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX; i++) {

                    // The XPath is absolute, so the root must be nt660 and autoN-1 must sit
                    // directly under it.
                    XmlNode pXmlNode = SelectMatchNode( nTargetTag + i.ToString(), pXmlDoc );
                    if( pXmlNode == null ) {
                        return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                    }

                    // Get Auto_Assign_CtrlInfo
                    iRslt = ParseAutoAssign( i , pXmlNode );
                    if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK) {
                        return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                    }

                }


                // Get AssignProtect
                nTargetTag = "/nt660/autoN-1/ASSIGN_PROTECT";
                XmlNode pXmlNodeAssignProtect = SelectMatchNode( nTargetTag , pXmlDoc );
                if( pXmlNodeAssignProtect == null ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }
                iRslt = ParseAssignProtect( pXmlNodeAssignProtect );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

            }
            catch ( Exception e ) {
                // The message is concatenated before it is passed to Format. If the exception text
                // contains braces, Format can throw from inside this catch block.
                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;

            }


        }


        /// <summary>
        /// ParseAutoAssign
        /// </summary>
        /// <param name="infoNo">infoNo</param> 
        /// <param name="xmlNode">xml node</param> 
        /// <returns>0：OK    other Num：NG</returns>
        private int ParseAutoAssign( int infoNo, XmlNode xmlNode )
        {
            string FUNCTION_NAME = "ParseAutoAssign";

            string logStr = "";
            int iRslt = 0;

            try {

                // Take Ctrl_Status
                int ctrlStatus = -1;

                iRslt = ParseCtrlStatusValue( xmlNode, out ctrlStatus );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return iRslt;
                }

                // ctrl_status valid value is 0 or 1

                if ( ctrlStatus != 0 && ctrlStatus != 1 ) {

                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // set pattern array
                autoAssignOnOffSettingCrtlStatus[ infoNo - 1 ] = ctrlStatus;

                // skip others if patttrn is invalid
                if( ctrlStatus == 0 ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

                }

                // loop count of firther down layer. Ptn1,....Ptn8 
                for ( int i = 1; i <= AUTO_ON_OFF_SETTING_PATTERN_MAX; i++ ) {

                    // Take ON/OFF pattern information
                    iRslt = ParseAutoAssignPtn( infoNo, i, xmlNode );
                    if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                        return iRslt;
                    }

                }
                // Take  N-1 Target info
                iRslt = ParseAutoAssignN1Target( infoNo , xmlNode );
                return iRslt;

            }
            catch ( Exception e ) {
                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;
            }

        }

        /// <summary>
        /// ParseAutoAssignPtn
        /// </summary>
        /// <param name="infoNo">infoNo</param>  
        /// <param name="ptnNo">ptnNo</param> 
        /// <param name="xmlNode">xml node</param>  
        /// <returns>0：OK    other Num：NG</returns>
        private int ParseAutoAssignPtn( int infoNo, int ptnNo, XmlNode xmlNode )
        {
            string FUNCTION_NAME = "ParseAutoAssignPtn";

            string logStr = "";
            int iRslt = 0;

            try {

                // Find the pattern node
                string nTargetTag = "AUTO_ASSIGN_PTN/PTN_" + ptnNo.ToString() ;
                XmlNode pXmlNode = SelectMatchNode( nTargetTag, xmlNode );
                if( pXmlNode == null ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Take Bus KInd
                int busKind = -1;

                iRslt = SelectAttributes( pXmlNode, "bus_kind", out busKind );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Channnel
                int ch = -1;

                iRslt = SelectAttributes( pXmlNode, "ch", out ch );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Acceptable ch is 1 - 8 or 1 - 32 depending on bus kind, otherwise bus kind and ch must be 0
                bool isNG = false;
                // The rule here is that Mix and Cue accept channels 1 to 8 and Md accepts 1 to 32.
                // A bus_kind of 0 requires ch 0 and marks an unused slot. Any other bus_kind value
                // is rejected, even if its channel is non-zero.
                switch ( busKind )
                {
                    case ( int )BusDspID.Mix:
                    case ( int )BusDspID.Cue:
                        if ( ch <= 0 || ch > 8 )
                        {
                            isNG = true;
                        }
                        break;
                    case ( int )BusDspID.Md:
                        if ( ch <= 0 || ch > 32 )
                        {
                            isNG = true;
                        }
                        break;
                    default:
                        if ( busKind != 0 || ch != 0 )
                        {
                            isNG = true;
                        }
                        break;
                }

                if( isNG ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

                }

                // set pattern array
                autoAssignOnOffSettingArray[ infoNo - 1, ptnNo - 1, INDEX_BUS_KIND ] = busKind;
                autoAssignOnOffSettingArray[ infoNo - 1, ptnNo - 1, INDEX_CH ] = ch;
                logStr = string.Format( className + FUNCTION_NAME + " PTN_{0}:bus_kind={1}, ch={2}\n", ptnNo.ToString(), busKind, ch );
                pLogger.Info( logStr );

                return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

            } catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;
            }

        }

        /// <summary>
        /// ParseAutoAssignN1Target
        /// </summary>
        /// <param name="infoNo">infoNo</param>
        /// <param name="xmlNode">xml node</param>
        /// <returns>0：OK    other Num：NG</returns>
        private int ParseAutoAssignN1Target( int infoNo, XmlNode xmlNode )
        {
            string FUNCTION_NAME = "ParseAutoAssignN1Target";

            string logStr = "";
            int iRslt = 0;

            try {

                // Find the N-1 target node
                string nTargetTag = "AUTO_ASSIGN_N1_TARGET/N1";
                XmlNode pXmlNode = SelectMatchNode( nTargetTag, xmlNode );
                if( pXmlNode == null ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Take start
                int start = -1;

                iRslt = SelectAttributes( pXmlNode, "start", out start );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Take count
                int count = -1;

                iRslt = SelectAttributes( pXmlNode, "count", out count );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }


                // Acceptable value is 0, 0 or 1 - N-1 max, 1 - N-1 max
                if ( start == 0 && count == 0 ) {
                    // OK
                } else if ( start == 0 && count != 0 ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                } else if ( start != 0 && count == 0 ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                } else if ( start <= 0 || start > BusAssignBitmap2Tag.AUTO_ON_OFF_SETTING_N1_MAX || count <= 0 || count > BusAssignBitmap2Tag.AUTO_ON_OFF_SETTING_N1_MAX ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

                }


                // set pattern array
                autoAssignOnOffSettingStartCount[ infoNo - 1, INDEX_START ] = start;
                autoAssignOnOffSettingStartCount[ infoNo - 1, INDEX_COUNT ] = count;

                return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

            }
            catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;

            }


        }

        /// <summary>
        /// ParseAssignProtect
        /// </summary>
        /// <param name="xmlNodeAssignProtect">xmlNode</param>
        /// <returns>0：OK    other Num：NG</returns>
        private int ParseAssignProtect( XmlNode xmlNodeAssignProtect )
        {
            string FUNCTION_NAME = "ParseAssignProtect";

            string logStr = "";
            int iRslt = 0;

            try {

                // Take Ctrl_Status
                int ctrlStatusValue = -1;

                iRslt = ParseCtrlStatusValue( xmlNodeAssignProtect, out ctrlStatusValue );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return iRslt;

                }

                // ctrl_status valid value is 0 or 1

                if ( ctrlStatusValue != 0 && ctrlStatusValue != 1 ) {

                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // set pattern array
                autoAssignProtectCrtlStatus = ctrlStatusValue;

                // skip others if patttrn is invalid
                if( ctrlStatusValue == 0 ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

                }


                //Get AssignProtect

                // loop count of next level "PROTECT_N1_01,02..."
                for ( int i = 1; i <= BusAssignBitmap2Tag.AUTO_ON_OFF_SETTING_N1_MAX; i++ ) {

                    string nAssignProtectSum = "PROTECT_N1_" + i.ToString("D2");
                    XmlNode pXmlNodeAssignProtectSum = SelectMatchNode( nAssignProtectSum, xmlNodeAssignProtect );
                    if( pXmlNodeAssignProtectSum == null ) {
                        return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                    }

                    // loop count of next level "TARGET_INPUT_INFO_1, TARGET_INPUT_INFO_2"
                    for ( int j = 1; j <= TARGET_INPUT_INFO_MAX; j++ ) {

                        string nAssignProtect = "TARGET_INPUT_INFO_" + j.ToString();
                        XmlNode pXmlNodeAssignProtect = SelectMatchNode( nAssignProtect, pXmlNodeAssignProtectSum );
                        if( pXmlNodeAssignProtect == null ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                        }

                        // Take TR No
                        int trNo = -1;
                        iRslt = SelectAttributes( pXmlNodeAssignProtect, "tr_no", out trNo );
                        if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                        }

                        // Take ch
                        int ch = -1;
                        iRslt = SelectAttributes( pXmlNodeAssignProtect, "ch", out ch );
                        if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                        }


                        // Acceptable value is 0, 0 or 1 - 20, 1 - 512
                        if ( trNo == 0 && ch == 0 ) {
                            // OK
                        } else if ( trNo == 0 && ch != 0 ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                        } else if ( trNo != 0 && ch == 0 ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                        } else if ( trNo <= 0 || trNo > 20 || ch <= 0 || ch > 512 ) {
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

                        }


                        // set pattern array
                        autoAssignProtectArray[ i - 1, j - 1, INDEX_PROTECT_TR_NO ] = trNo;
                        autoAssignProtectArray[ i - 1, j - 1, INDEX_PROTECT_CH ] = ch;

                        logStr = string.Format( "    TARGET INPUT INFO {0}:tr-no={1}, ch={2}\n", j, trNo, ch );
                        pLogger.Info( logStr );

                    }
                }

                return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;
            }
            catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;
            }

        }


        /// <summary>
        /// SelectMatchNode
        /// </summary>
        /// <param name="targetTag">target xmltag name</param>
        /// <param name="xmlNode">xmlnode</param>
        /// <returns>matched xmlnode ptr</returns>
        private XmlNode SelectMatchNode( string targetTag, XmlNode xmlNode )
        {
            string FUNCTION_NAME = "SelectMatchNode";

            string logStr = "";

            try {
                // Search the target node
                XmlNode pXmlNode = xmlNode.SelectSingleNode( targetTag );
                if( pXmlNode == null ) {
                    logStr = string.Format( className + FUNCTION_NAME + "Tag:{0} not found:", targetTag );
                    pLogger.Error( logStr );
                    return null;
                }

                return pXmlNode;
            }
            catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return null;

            }
        }

        /// <summary>
        /// ParseCtrlStatusValue
        /// </summary>
        /// <param name="xmlNode">xmlNode of ctrl status parent</param>
        /// <param name="ctrlStatusValue">Ctrl_StatusValue</param>
        /// <returns>0：OK    other Num：NG</returns>
        private int ParseCtrlStatusValue( XmlNode xmlNode, out int ctrlStatusValue )
        {

            string FUNCTION_NAME = "ParseCtrlStatusValue";

            string logStr = "";

            ctrlStatusValue = -1;

            try {

                // Get one of Matched Nodes
                XmlNode pXmlNodeCtrlStatus = SelectMatchNode( "CTRL_STATUS", xmlNode );
                if ( pXmlNodeCtrlStatus == null ) {
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

                }

                // Take value of Attribute
                int iRslt = SelectAttributes( pXmlNodeCtrlStatus, "value", out ctrlStatusValue );
                if ( iRslt != AUTO_N1_CONFIG_FILE_READ_RESULT_OK ) {
                    return iRslt;

                }
                
                logStr = string.Format( className + FUNCTION_NAME + " CTRL_STATUS value=" + ctrlStatusValue );
                pLogger.Info( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

            }
            catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred.\n" + e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;

            }
        }


        /// <summary>
        /// SelectAttributes
        /// </summary>
        /// <param name="xmlNode">xmlNode of target node</param>
        /// <param name="attribute">attribute id string</param>
        /// <param name="attributeValue">attribute value</param>
        /// <returns>0：OK    other Num：NG</returns>
        private int SelectAttributes( XmlNode xmlNode, string attribute, out int attributeValue )
        {
            string FUNCTION_NAME = "SelectAttributes";

            string logStr = "";

            // for initialize
            attributeValue = -1;

            try {

                // Select attribute collection
                XmlAttributeCollection attributeCollection = xmlNode.Attributes;

                // Attributes is null only for node types that cannot carry attributes. An element
                // with no attributes returns an empty collection, and that case falls through to
                // the not-found error below.
                if ( attributeCollection == null ) {

                    logStr = string.Format( className + FUNCTION_NAME + " No attribute collection {0}", attribute );
                    pLogger.Error( logStr );
                    return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;
                }

                // Take value
                // Return value if an attribute with a matching attribute name exists.
                foreach ( XmlNode childNode in attributeCollection ) {
                    // The attribute name match is case-sensitive, and the first attribute with
                    // that name wins. int.Parse rejects empty, non-numeric and out-of-range text,
                    // and each of those becomes a format error.
                    if ( childNode.Name.Equals( attribute ) ) {
                        try {
                            attributeValue = int.Parse( childNode.Value.Trim() );
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_OK;

                        }
                        catch ( Exception ) {

                            logStr = string.Format( className + FUNCTION_NAME + " Format error in attribute:{0} value={1}", attribute, childNode.Value );
                            pLogger.Error( logStr );
                            return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

                        }
                    }
                }

                // If there is no matching attribute name, it ends in error.

                logStr = string.Format( className + FUNCTION_NAME + " Not found attribute:{0}", attribute );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_FORMAT_ERROR;

            }
            catch ( Exception e ) {

                logStr = string.Format( className + FUNCTION_NAME + " Exception occurred. attribute:{0}\n{1}", attribute, e.ToString() );
                pLogger.Error( logStr );
                return AUTO_N1_CONFIG_FILE_READ_RESULT_READ_ERROR;

            }
        }

        /// <summary>
        /// SetAutoN1IntoDefParamConsSetupTbl
        /// </summary>
        private void SetAutoN1IntoDefParamConsSetupTbl()
        {
            for ( int loopAutoAssignNo = 1; loopAutoAssignNo <= DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX; loopAutoAssignNo++ ) {
                // Ctl_Status Invalid condition
                if ( autoAssignOnOffSettingCrtlStatus[ loopAutoAssignNo - 1 ] == 0 ) {

                    // Clear bit in BusAssignPattern
                    Data.TableData.Setup.DefParamConsTbl.oAutoAssignMngTag[ loopAutoAssignNo - 1 ].oBusAssignPattern.ClearAllBits();

                    // Clear N-1 setting
                    Data.TableData.Setup.DefParamConsTbl.oAutoAssignMngTag[ loopAutoAssignNo - 1 ].oAutoAssignSetting.ClearAllBits();


                } else {
                    // Ctl_Status valid condition


                    BusAssignBitmap2Tag oBusAssignPattern = new BusAssignBitmap2Tag();

                    // loop in Ptn_X
                    for ( int loopPtn = 1; loopPtn <= AUTO_ON_OFF_SETTING_PATTERN_MAX; loopPtn++ ) {
                        int busKind = autoAssignOnOffSettingArray[ loopAutoAssignNo - 1, loopPtn - 1, INDEX_BUS_KIND ];
                        int ch = autoAssignOnOffSettingArray[ loopAutoAssignNo - 1, loopPtn - 1, INDEX_CH ];

                        // if busKind is invlaid, skip
                        if ( busKind == 0 ) {
                            continue;
                        }

                        // Mark the bit in BusAssignBitmap2Tag data based on the combination of bus type and channel
                        oBusAssignPattern.BitOnByBusKindAndCh( ( BusDspID )busKind, ch );

                    }

                    //*******************************************
                    //*** Set  BusAssignBitmap2Tag to Table  ***
                    //*******************************************
                    Data.TableData.Setup.DefParamConsTbl.oAutoAssignMngTag[ loopAutoAssignNo - 1 ].oBusAssignPattern = oBusAssignPattern.Clone();


                    BusAssignBitmap2Tag oAutoAssignSetting = new BusAssignBitmap2Tag();
                    // Mark the bit in BusAssignBitmap2Tag consecutive.
                    oAutoAssignSetting.N1BitOnByStartAndCount( autoAssignOnOffSettingStartCount[ loopAutoAssignNo - 1, INDEX_START ], autoAssignOnOffSettingStartCount[ loopAutoAssignNo - 1, INDEX_COUNT ] );


                    //*******************************************
                    //*** Set  BusAssignBitmap2Tag to Table ***
                    //*******************************************
                    Data.TableData.Setup.DefParamConsTbl.oAutoAssignMngTag[ loopAutoAssignNo - 1 ].oAutoAssignSetting = oAutoAssignSetting.Clone();


                }
            }

        }

        /// <summary>
        /// SetAutoN1IntoSrcConsSetupTbl
        /// </summary>
        private void SetAutoN1IntoSrcConsSetupTbl()
        {
            // Ctl_Status Invalid condition
            if( autoAssignProtectCrtlStatus == 0 ) {

                // Clear bit in all entries of AssignProtectInfo
                for( int i = 0; i < 3; i++ ) {
                    for( int j = 0; j < 128; j++ ) {
                        Data.TableData.Setup.SrcConsTbl.oInputSrcGrp[i, j].oAssignProtectInfo.ClearAllBits();
                    }
                }


            } else {
                // Ctl_Status valid condition


                for( int i = 0; i < 3; i++ ) {
                    // Each source's protect bitmap is rebuilt from scratch. A source that matches
                    // no entry ends up cleared.
                    for( int j = 0; j < 128; j++ ) {
                        // Process to be performed for each input source
                        SetAutoN1IntoSrcConsSetupTblByOneInputSrc( Data.TableData.Setup.SrcConsTbl.oInputSrcGrp[i, j] );
                    }
                }

            }


        }

        /// <summary>
        /// SetAutoN1IntoSrcConsSetupTblByOneInputSrc
        /// </summary>
        private void SetAutoN1IntoSrcConsSetupTblByOneInputSrc( InputSrcTag inputSrcTag )
        {
            BusAssignBitmap2Tag oAssignProtectInfo = new BusAssignBitmap2Tag();

            // clear all bits anyway
            inputSrcTag.oAssignProtectInfo.ClearAllBits();

            // skip if resourse is not I/O port
            if( inputSrcTag.oResourceId.byResourceType != ( int )ResourceType.PORT ) {
                return;
            }

            // skip if I/O number is 0
            int byIoNo = inputSrcTag.oResourceId.stResourceData.oIoCh.byIoNo;
            if( byIoNo == 0 ) {
                return;
            }

            // get ch no
            int chNo = inputSrcTag.oResourceId.stResourceData.oIoCh.shChNo;

            // search N-1 setting
            for( int inumber = 1; inumber <= BusAssignBitmap2Tag.AUTO_ON_OFF_SETTING_N1_MAX; inumber++ ) {

                // search TargetInputInfo of N-1 setting
                for( int j = 1; j <= TARGET_INPUT_INFO_MAX; j++ ) {

                    int trno = autoAssignProtectArray[ inumber - 1, j - 1, INDEX_PROTECT_TR_NO ];

                    // IO COnfiguration has only TR-1 - TR-20 as setting value. The rest of the data are ignored
                    if( trno < ( int )InputTRNo.TR1 || trno > ( int )InputTRNo.TR20 ) {
                        continue;
                    }

                    // Get TrUnit type from UnitInstall setting
                    int trtype = Data.TableData.Setup.ConfSysTbl.oUnitInstall.byTrPort[ trno - 1 ];

                    // Discard if invlalid mix module 
                    if( trtype < ( int )MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG || trtype > ( int )MixIntarfaceDef.TRPort.MIC_BLANK ) {
                        continue;

                    }

                    // Calculate the mix module number from the TR port type
                    int mixModuleNo = ( trtype - ( int )MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG ) / 8 + 1;


                    // The purpose of this "if" is to basically check "whether or not the TR setting is appropriate for this input source resource ID".
                    // To determine the equipment port settings, calculate the mix module number back from the TR port, and perform a match check of the mix module number, equipment number, and channel number.
                    // If all match, the N-1 setting target = the setting target
                    if( mixModuleNo == byIoNo && chNo == autoAssignProtectArray[ inumber - 1, j - 1, INDEX_PROTECT_CH ] ) {

                        // The bit is keyed by the one-based N-1 number, so each source collects
                        // one bit for every PROTECT_N1_xx entry that names it. Both
                        // TARGET_INPUT_INFO entries of one N-1 may name the same source, and this
                        // sets the same bit twice with no other effect.
                        oAssignProtectInfo.BitOnByBusKindAndCh( BusDspID.N1, inumber );
                    }
                }
            }

            // The bitmap is built in a local and assigned only at the end, so a source that
            // matches nothing is left with the cleared bitmap set above.
            inputSrcTag.oAssignProtectInfo = oAssignProtectInfo.Clone();

        }

    }

}
