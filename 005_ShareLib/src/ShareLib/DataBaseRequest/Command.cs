namespace ShareLib.DataBaseRequest
{
    /// <summary>
    /// Commands of the CDS web service (HttpService, "Command=n"). 13, 16, 17 and 26 are the
    /// numbers the requests name; the service's numbers of the others are not in the repository and
    /// are chosen here among the free ones.
    /// </summary>
    public enum Command
    {
        RegisterDevice = 13,
        AddJobRecord = 16,
        UpdateJobRecordStatus = 17,
        UpdateJobRecordResult = 18,
        CheckJobRecord = 26,
        /// <summary>the configuration file paths of a device (SN=product number), one a line</summary>
        Download = 27,
        /// <summary>reload the list of jobs (sent by the control server when it starts)</summary>
        AL_LS = 28,
    }
}
