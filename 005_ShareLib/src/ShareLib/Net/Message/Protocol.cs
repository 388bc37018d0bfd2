using ShareLib.Control;

namespace ShareLib.Net.Message
{
    /// <summary>
    /// The device client's (UDFClient) names of the ControlAction numbers, so that the device and
    /// the control server speak the same codes: REQ/RES pairs of register, unregister, status
    /// notify and start/stop observe.
    /// </summary>
    public enum EDFMessage
    {
        LOG_DR_REQ = ControlAction.DVSV_REGISTER,
        LOG_DR_RES = ControlAction.SVDV_REGISTER,
        LOG_UDF_REQ = ControlAction.DVSV_UNREGISTER,
        SYNC_UPDATE_REQ = ControlAction.DVSV_NOTIFY,
        SYNC_ADD_REQ = ControlAction.SVDV_START_OBSERVE,
        SYNC_ADD_RES = ControlAction.DVSV_START_OBSERVE,
        SYNC_REMOVE_REQ = ControlAction.SVDV_STOP_OBSERVE,
        SYNC_REMOVE_RES = ControlAction.DVSV_STOP_OBSERVE,
    }

    /// <summary>Result codes of the device protocol (the server's ErrCode).</summary>
    public enum EDFError
    {
        FAIL = ServerResponse.FAIL,
        SUCCESS = ServerResponse.SUCCESS,
    }

    /// <summary>
    /// What a control client can observe on a device: the server keeps its observers per item
    /// (DeviceSessionItem.ObserveUsers), and the device's status message carries the item.
    /// </summary>
    public enum EObserveItem
    {
        OBSERVE_PRODUCT_INFO = 0,
    }
}
