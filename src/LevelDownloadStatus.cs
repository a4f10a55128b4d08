/// <summary>
/// Result of a level download: finished, succeeded, and any error text.
/// </summary>
public class LevelDownloadStatus
{
    public bool completed;
    public bool success;
    public string error;
}
