/// <summary>
/// Keeps the player's save string in the cloud store (CloudSaveStore stand-in).
/// </summary>
public class PlayCloudDataManager : Singleton<PlayCloudDataManager>
{
	public void SaveToCloud(string base64)
	{
		CloudSaveStore.Save(base64);
	}

	public void LoadFromCloud(System.Action<string> onLoaded)
	{
		string data = CloudSaveStore.Load();
		if (onLoaded != null)
			onLoaded(data);
	}
}
