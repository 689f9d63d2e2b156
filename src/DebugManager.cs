using UnityEngine;

public class DebugManager {
	
	public static void Log(object message){

#if DEBUG_LOG
		Debug.Log(message);
#endif
	}

	public static void LogError(object message){

#if DEBUG_LOG
		Debug.LogError(message);
#endif
	}

	public static void LogWarning(object message){

#if DEBUG_LOG
		Debug.LogWarning(message);
#endif
	}

}
