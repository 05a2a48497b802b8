using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, fresh prefs and no downloaded scores.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Host.Reset();
		GlobalScoreDirector.DownloadStatus = GameCenterStatus.Unstarted;
	}

	protected static bool Drawn(string text)
	{
		return Host.drawn.Exists(d => d.text == text);
	}
}
