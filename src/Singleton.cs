/// <summary>
/// Base of the game's managers: the lazy instance lookup of ManagerSingleton.
/// </summary>
public class Singleton<T> : ManagerSingleton<T> where T : UnityEngine.Object
{
}
