/*
 * Gives each component type one shared instance, found in the scene or else added to a new
 * GameObject named after the type, and found again after it is destroyed.
 */
using UnityEngine;

/// <summary>
/// 单例：场景中的实例，没有则新建一个GameObject挂上；被销毁后重新查找
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (null == instance)
            {
                instance = Object.FindObjectOfType<T>();
                if (null == instance)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
