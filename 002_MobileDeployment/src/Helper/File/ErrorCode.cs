/*
 * Defines the device model numbers and the error codes reported by deployment steps, grouped by
 * range: 1000s for job settings, 2000s for file preparation, OS, hot patch and mail failures, and
 * 3001 for a warning. Members after MICROSOFT_EXCEPTION carry no explicit value, so each takes the
 * previous value plus one.
 */
using System;
using System.Windows.Forms;

namespace MobileDeployment.Helper.File
{
    /// <summary>
    /// Device Model Define
    /// </summary>
    public enum DeviceModel
    {
        /// <summary>
        /// Zero is the default for an enum field, so an unset model reads as unknown.
        /// </summary>
        TalvaVel_UnKnown                        = 0,
        TalvaVel_9200                           = 1,
        TalvaVel_CP60                           = 2,
        TalvaVel_CP55                           = 3,
        TalvaVel_9700                           = 4,
    }

    /// <summary>
    /// Error Code Define
    /// </summary>
    public enum CYVATRAErr
    {
        //Non Error
        NONE                                     = 0,

        //Exception for JOB
        COM_NOT_ASSIGN                           = 1001,
        READER_SEPARATOR_EMPTY                   = 1002,
        READER_WAV_PATH_EMPTY                    = 1003,
        RFID_KEY_EMPTY                           = 1004,
        RFID_KEY_LENGTH                          = 1005,
        TRANSFER_PATH_EMPTY                      = 1006,
        TRANSFER_PATH_ILLEGAL                    = 1007,
        APPLOCK_BG_PATH_EMPTY                    = 1008,
        APPLOCK_LOGO_PATH_EMPTY                  = 1009,
        TE_MSG_ALARM_PATH_EMPTY                  = 10010,
        TE_ERR_ALARM_PATH_EMPTY                  = 1011,
        TE_CMD_PATH_EMPTY                        = 1012,
        TE_GOOD_BEEPER_PATH_EMPTY                = 1013,
        TE_ERR_BEEPER_PATH_EMPTY                 = 1014,
        TE_DOMAIN_NAME_EMPTY                     = 1015,
        TE_PASSWORD_NOT_MATCH                    = 1016,         
               
        /// <summary>
        /// No member is given 1017 or 1018.
        /// </summary>
        APPLOCK_INPUT_ERROR                      = 1019,
        
        //Exception for file prepare
        MDSCLIENT_COPY_FAIL                      = 2001,
        ACTIVESYNC_INCORRECT                     = 2002,
        FILE_NOT_FOUND                           = 2003,
        PROJECT_INCONSISTENT                     = 2004,
        READER_INCONSISTENT                      = 2005,
        BUTTON_INCONSISTENT                      = 2006,
        WIFI_INCONSISTENT                        = 2007,
        MICROSOFT_EXCEPTION                      = 2008,
        /// <summary>
        /// Implicit numbering continues from 2008: MDSCLIENT_BUSY is 2009, MDSCLIENT_MUST_UPDATE is
        /// 2010, and so on down the list.
        /// </summary>
        MDSCLIENT_BUSY,
        MDSCLIENT_MUST_UPDATE,
        MDSCLIENT_CAB_LOST,
        RFID_NOT_EXIST,
        TERMINALEMULATION_NOT_FOUND,
        APPLOCK_NOT_FOUND,
        DESCRIPTION_NOT_FOUND,
        APPINFO_NOT_FOUND,
        WAVLIST_NOT_FOUND,
        
        CREATE_DIRECTORY_ERROR,
        PARSER_FAIL,

        //Exception for OS
        OS_VERSION_INCORRECT,
        OS_UNZIP_FAIL,
        OS_NOT_EXIST,

        //Exception for HotPatch
        HP_VERSION_INCORRECT,
        HP_UNZIP_FAIL,
        HP_NOT_EXIST,
        HP_UPDATE_FAIL,

        //Exception for mail
        UNRECOGNIZED_DEVICE,
        ZIP_FILE_FAIL,
        DEPLOY_FILE_FAIL,
        OUTLOOK_FAIL,
        EMPTY_PATH,
        /// <summary>
        /// SERIALIZER_FAIL ends the run at 2032, below the explicit 3001 that follows, so the two
        /// ranges do not overlap.
        /// </summary>
        SERIALIZER_FAIL,

        //Warning
        OUT_OF_DISK_SPACE = 3001, 
    }
}
