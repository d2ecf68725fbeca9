/*
 * Shrinks the attached camera's orthographic size step by step. Start caches the Camera, and
 * CameraMoving must run after that, because it dereferences _Camera.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

    Camera _Camera;
    /// <summary>
    /// CameraMoving restarts the zoom from this size on every run.
    /// </summary>
    float OrthographicSize = 359.36f;


    // Use this for initialization
    void Start () {
        _Camera = GetComponent<Camera>();
    }

    IEnumerator CameraMoving()
    {
      

        // Resetting first means every run ends at the same size: fourteen steps of 3 take 359.36
        // down to 317.36, with a 0.1 s wait after each step, so a run lasts about 1.4 s.
        _Camera.orthographicSize = OrthographicSize;
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
        _Camera.orthographicSize += -3;
        yield return new WaitForSeconds(0.1f);
    }

}
