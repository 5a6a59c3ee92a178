/*
 * Fetches a URL in a coroutine, decodes the body from Base64 into UTF-8 JSON, and passes the
 * object parsed by JsonUtility to a callback.
 */
using System;
using System.Collections;
using System.Text;

using UnityEngine;

public class HttpRequestManager : MonoBehaviour
{
    public static HttpRequestManager Instance { get; private set; }

    public void Init()
    {
        Instance = this;
    }

    public void Request<T>( string url, Action<T> finishCallBack = null,bool FailedToDo = false)
    {
        StartCoroutine(RequestCoroutine<T>(url,finishCallBack,FailedToDo));
    }

    IEnumerator RequestCoroutine<T>(string url,Action<T> finishCallBack,bool FailedToDo)
    {
        WWW request = new WWW(url);

        yield return request;

        // A body that is not valid Base64 makes Convert.FromBase64String throw, which ends the
        // coroutine without calling the callback.
        if( request.isDone && string.IsNullOrEmpty(request.error) )
        {
            byte[] bytesToDecode = Convert.FromBase64String(request.text);

            string result = Encoding.UTF8.GetString(bytesToDecode);
            Debug.Log(string.Format("Receive:{0}", result));
            T data = JsonUtility.FromJson<T>(result);
            if (finishCallBack != null)
            {
                finishCallBack(data);
            }
        }
        else
        {
            // On error the callback runs only when FailedToDo is set, receiving a new T from its
            // parameterless constructor (for AdInfo, showInters is true); otherwise nothing is
            // called.
            if ( FailedToDo )
            {
                Type type = typeof(T);       

                T data = (T)type.Assembly.CreateInstance(type.FullName); 

                if (finishCallBack != null)
                {
                    finishCallBack(data);
                }
            }
        }
    }
}
