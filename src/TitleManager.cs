/*
 * After a one-second pause, loads the Main scene in the background, shows its progress on the
 * slider, and activates it once loading is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour {

    public Slider _loadingSlider;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1.0f);

        yield return null;

        AsyncOperation op = Application.LoadLevelAsync("Main");
        op.allowSceneActivation = false;
        // While activation is off, progress stops at 0.9, so waiting for a higher value would
        // never end.
        while (op.progress < 0.9f)
        {
            _loadingSlider.value = op.progress;
            yield return null;
        }
        _loadingSlider.value = 0.98f;
        yield return null;
        System.GC.Collect();
        op.allowSceneActivation = true;

    }

}
