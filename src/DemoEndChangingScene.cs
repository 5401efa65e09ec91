/*
 * On start, waits timeToChangeScene seconds of scaled time and then loads the scene named by
 * sceneToChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DemoEndChangingScene : MonoBehaviour
{
    public float timeToChangeScene;

    public string sceneToChange;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ChangeScene());
    }

    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(timeToChangeScene);

        SceneManager.LoadScene(sceneToChange);
    }
}
