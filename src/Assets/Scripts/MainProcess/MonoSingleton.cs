/*
 * Gives each subclass T one instance, created on first Instance access on a new game object named
 * after T.
 */
using UnityEngine;

namespace BrivaRix
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T instance;

		//第一次使用时创建在新的GameObject上
		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}
	}
}
