using UnityEngine;

public class ParallaxEffect : MonoBehaviour
{
    public Transform[] backgrounds;
    private float[] parallaxScales;
    public float smoothing;

    private Transform cam; //reference do pozicio kamery
    private Vector3 previousCamPos; //stara pozycja kamery, zeby sledzic ile on sie porusza i w jakim kierunku

    // Start is called before the first frame update
    void Start()
    {
        // Needs a camera tagged MainCamera when the scene starts.
        cam = Camera.main.transform;
        previousCamPos = cam.position;

        parallaxScales=new float [backgrounds.Length];

        for(int i = 0; i < backgrounds.Length; i++)
        {
            // A background's scale is its negative z. A layer at z = -2 targets 2 units against
            // each unit the camera moves.
            parallaxScales[i] = backgrounds[i].position.z * -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < backgrounds.Length; i++)
        {
            float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
            float backgroundTargetPosX = backgrounds[i].position.x + parallax;

            Vector3 backgroundTargetPos=new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z); //to bedzie nasza finalna pozycja docelowa

            // Lerp applies only smoothing * deltaTime of each frame's offset, because the target
            // is rebuilt from the current position. With smoothing 10 at 60 fps, that is about a
            // sixth of it.
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }

        //jeszcze trzeba zaktualizowac poprzednia pozycje kamery na biezaca pozycje na sam koniec, tak zeby mozna bylo sledzic w delcie co sie dzieje
        previousCamPos = cam.position;
    }
}
