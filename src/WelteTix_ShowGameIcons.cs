/*
 * Shows a random sprite from Icons on this object's Image whenever it starts or is re-enabled, and
 * on click opens the Play Store page for the package name at the same index.
 */
using UnityEngine;
using UnityEngine.UI;
public class WelteTix_ShowGameIcons : MonoBehaviour
{
    public Sprite[] Icons;
    public string[] PackageNames;
    public Image IMG;
    private int CurrentIcon = 0;
    // Use this for initialization
    void Start()
    {
        IMG = this.GetComponent<Image>();
        IMG.enabled = true;
        ShowNewIcon();
    }
    private void OnEnable()
    {


        ShowNewIcon();



    }
    public void ShowNewIcon()
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1.
        CurrentIcon = Random.Range(0, Icons.Length);
        if (IMG == null)
        {
            IMG = this.GetComponent<Image>();
            IMG.enabled = true;
        }
        IMG.sprite = Icons[CurrentIcon];
    }
    public void ClickOnIcon()
    {
        // Relies on PackageNames being index-aligned with Icons.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + PackageNames[CurrentIcon]);
    }
}
