/*
 * Routes UI button presses: menu buttons show or hide the options, rules and credits panels, zoom
 * buttons step the main camera along z within limits, and the bomb button toggles bomb versus
 * sword throwing on the TouchHandler. Each handler first plays its clip on the AudioSource fetched
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHandler : MonoBehaviour {

    [SerializeField] GameObject selectionBorderBombButton;
    [SerializeField] GameObject gameOptions;
    [SerializeField] GameObject rules;
    [SerializeField] GameObject credits;

    [SerializeField] AudioClip menuButtonSound;
    [SerializeField] AudioClip bombButtonSelectClip;
    [SerializeField] AudioClip bombButtonDselectClip;
    [SerializeField] AudioClip zoomInClip;
    [SerializeField] AudioClip zoomOutClip;

    TouchHandler touchHandler;
    AudioSource audioSource;

	// Use this for initialization
	void Start () {
        touchHandler = GameObject.FindGameObjectWithTag(Statics.INPUT_LAYER_TAG).GetComponent<TouchHandler>();
        audioSource = GetComponent<AudioSource>();
    }

    public void bombButtonClickHandler()
    {
        // The border's visibility is the only record of bomb selection; each branch flips it and
        // sets the matching throw index.
        if (selectionBorderBombButton.activeSelf)
        {
            playClip(bombButtonDselectClip);
            selectionBorderBombButton.SetActive(false);
            touchHandler.setRotatorItem(true);
            touchHandler.setCurrentThrowIndex(Statics.SWORD_THROW_INDEX);
        }
        else
        {
            playClip(bombButtonSelectClip);
            selectionBorderBombButton.SetActive(true);
            touchHandler.setRotatorItem(false);
            touchHandler.setCurrentThrowIndex(Statics.BOMB_THROW_INDEX);
        }
    }

    public void playButtonClicked()
    {
        playClip(menuButtonSound);
        gameOptions.SetActive(false);
    }

    public void howToPlayClicked()
    {
        playClip(menuButtonSound);
        rules.SetActive(true);
    }

    public void rulesBackClicked()
    {
        playClip(menuButtonSound);
        // Hides both panels, so one back button closes rules or credits.
        rules.SetActive(false);
        credits.SetActive(false);
    }

    public void zoomOutClicked()
    {
        playClip(zoomOutClip);
        Camera cam = Camera.main;
        // z drops by one, but Mathf.Max holds it at the zoom-out limit; with a limit of -15, z of
        // -14.5 becomes -15, not -15.5.
        cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y,
            Mathf.Max(Statics.CAMERA_MAX_ZOOM_OUT, cam.transform.position.z - 1f));
    }

    public void zoomInClicked()
    {
        playClip(zoomInClip);
        Camera cam = Camera.main;
        // Mirrors zoom out: z rises by one, capped at the zoom-in limit by Mathf.Min.
        cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, 
            Mathf.Min(Statics.CAMERA_MAX_ZOOM_IN, cam.transform.position.z + 1f));
    }

    public void creditClicked()
    {
        playClip(menuButtonSound);
        credits.SetActive(true);
    }

    public void playClip(AudioClip ac)
    {
        // Reassigning the clip cuts off any sound still playing on this source.
        audioSource.clip = ac;
        audioSource.Play();
    }

}
