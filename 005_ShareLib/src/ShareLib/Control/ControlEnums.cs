namespace ShareLib.Control
{
    /// <summary>
    /// The ControlServer's names of the ControlAction numbers: _recv is what it receives, _send
    /// what it answers.
    /// </summary>
    public enum ACTION
    {
        CLSV_GET_LIST_recv = ControlAction.CLSV_GET_LIST,
        CLSV_GET_LIST_send = ControlAction.SVCL_GET_LIST,
        CLSV_DVSTATE_NOTIFY = ControlAction.SVCL_ADD_DEVICE,
        CLSV_DVOFFLINE_NOTIFY = ControlAction.SVCL_REMOVE_DEVICE,
        CLSV_REGISTER_recv = ControlAction.CLSV_REGISTER,
        CLSV_REGISTER_send = ControlAction.SVCL_REGISTER,
        CLSV_UNREGISTER_recv = ControlAction.CLSV_UNREGISTER,
        DVSV_REGISTER_recv = ControlAction.DVSV_REGISTER,
        DVSV_REGISTER_send = ControlAction.SVDV_REGISTER,
        DVSV_UNREGISTER_recv = ControlAction.DVSV_UNREGISTER,
        CLSV_START_OBSERVE_recv = ControlAction.CLSV_START_OBSERVE,
        CLSV_START_OBSERVE_send = ControlAction.SVCL_START_OBSERVE,
        DVSV_START_OBSERVE_send = ControlAction.SVDV_START_OBSERVE,
        DVSV_START_OBSERVE_recv = ControlAction.DVSV_START_OBSERVE,
        CLSV_STOP_OBSERVE_recv = ControlAction.CLSV_STOP_OBSERVE,
        CLSV_STOP_OBSERVE_send = ControlAction.SVCL_STOP_OBSERVE,
        DVSV_STOP_OBSERVE_send = ControlAction.SVDV_STOP_OBSERVE,
        DVSV_STOP_OBSERVE_recv = ControlAction.DVSV_STOP_OBSERVE,
        DVSV_NOTIFY_recv = ControlAction.DVSV_NOTIFY,
        CLSV_DVSTATUS_NOTIFY = ControlAction.SVCL_NOTIFY,
        DVSV_SEARCH_recv = ControlAction.DVSV_SEARCH,
        DVSV_SEARCH_send = ControlAction.SVDV_SEARCH,
        DVSV_GETCONFIG_recv = ControlAction.DVSV_GETCONFIG,
        DVSV_GETCONFIG_send = ControlAction.SVDV_GETCONFIG,
        CLSV_DUPLICATELOGIN = ControlAction.SVCL_DUPLICATE_LOGIN,
    }

    /// <summary>Result codes the server sends (ServerResponse).</summary>
    public enum ErrCode
    {
        ERR_FAIL = ServerResponse.FAIL,
        ERR_SUCCESS = ServerResponse.SUCCESS,
    }

    /// <summary>Commands of the CDS web service that the control server sends (DataBaseRequest.Command).</summary>
    public enum COMMAND
    {
        /// <summary>reload the list of jobs</summary>
        AL_LS = ShareLib.DataBaseRequest.Command.AL_LS,
    }
}
