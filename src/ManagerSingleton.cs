/*
 * Provides a per-type instance lookup for scene managers and a shared start-game and end-game
 * broadcast. Each ManagerSingleton<T> adds its startGame and endGame to the static delegates in
 * Awake and removes them in OnDestroy. As a result, callAllStartGame and callAllEndGame reach
 * every manager that is alive at that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Time = UnityEngine.Time;
using DG.Tweening;


public class ManagerSingleton{

	public static System.Action totalStartGameAction;
	public static System.Action totalEndGameAction;

	public static void callAllStartGame(){

		// If no manager has subscribed yet, the delegate is null and invoking it throws a
		// NullReferenceException.
		totalStartGameAction();

	}
	
	public static void callAllEndGame(){
		
		totalEndGameAction();

	}
	
}

public class ManagerSingleton<T> : ObjectBase where T : UnityEngine.Object {

	private static T m_instance;
	public static T instance{

		get{

			// The first access searches the scene with FindObjectOfType and caches the result. If
			// nothing is found, it logs an error and returns null, and the search runs again on
			// the next access.
			if (m_instance == null){

				T newInstance = (T)(UnityEngine.Object.FindObjectOfType(typeof(T)));

                if (newInstance == null)
                {
                    Debug.LogError("Singleton null error");
                    return null;
                }

                m_instance = newInstance;
				
			}
			
			return m_instance;
		}
		
	}

    protected virtual void Awake()
    {
        ManagerSingleton.totalStartGameAction += startGame;
        ManagerSingleton.totalEndGameAction += endGame;
    }

    protected virtual void OnDestroy()
    {
        ManagerSingleton.totalStartGameAction -= startGame;
        ManagerSingleton.totalEndGameAction -= endGame;
    }

    protected virtual void startGame() {
	}

	protected virtual void endGame() {
	}
	
}
