/// <summary>
/// States of GlobalScoreDirector's score download, held in its DownloadStatus field.
/// </summary>
public enum GameCenterStatus
{
	Unstarted,
	Downloading,
	Success,
	Failed
}
