namespace MixingConsole.FrameWork
{
    /// <summary>
    /// Result of a framework request (startup, command, shutdown) to an application form.
    /// The forms write one meaning under several names; the names of one meaning are aliases
    /// of one value, so that a caller that tests for Succeeded also accepts SUCCESS, Normal...
    /// </summary>
    public enum ApplicationResult
    {
        #region 成功
        Succeeded = 0,
        Success = Succeeded,
        SUCCESS = Succeeded,
        SUCCEED = Succeeded,
        SUCCEEDED = Succeeded,
        Normal = Succeeded,
        COMPLETED_OK = Succeeded,
        #endregion

        #region 失敗
        Failed = 1,
        FAILED = Failed,
        FAILD = Failed,
        Failure = Failed,
        Faliure = Failed,
        Error = Failed,
        ERROR = Failed,
        ERROR_RETRY = Failed,
        ErrorEternal = Failed,
        ERR_FATAL_ERROR = Failed,
        InitializeError = Failed,
        COMPLETED_NG = Failed,
        FAILED_STARTUP = Failed,
        FAILED_DUE_TO_UNKNOWN_REASON = Failed,
        RaiseError = Failed,
        PROCESS_FAILED = Failed,
        ERROR_NG = Failed,
        ErrorImplement = Failed,
        FaultStartupError = Failed,
        StartupError = Failed,
        Generic = Failed,
        #endregion

        #region 制御
        /// <summary>The form refused the request after asking the user.</summary>
        CancelledError = 2,
        /// <summary>The form ends itself.</summary>
        Terminate = 3,
        /// <summary>No form is running (or registered) under the id.</summary>
        NotFound = 4,
        /// <summary>The form is in the middle of another request.</summary>
        Busy = 5,
        #endregion
    }
}
