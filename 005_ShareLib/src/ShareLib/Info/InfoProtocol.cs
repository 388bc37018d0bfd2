namespace ShareLib.Info
{
    /// <summary>
    /// The device's request for its remote information (BaseInfoProvider.GetRemoteInfo): the
    /// InfoItem ids of the web service URL, then of the mirror FTP login (the third, 4, is the
    /// configuration FTP login, InfoItem.GET_CFG_FTP).
    /// </summary>
    public enum InfoProtocol
    {
        RemoteInfo = InfoItem.GET_CDS_WS,
    }

    public enum InfoRemote
    {
        ALL = InfoItem.GET_MIRROR_FTP,
    }
}
