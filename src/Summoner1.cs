using UnityEngine;

public class Summoner1 : MonoBehaviour
{
    public GameObject phase1 = null;
    public GameObject phase2 = null;
    public GameObject phase3 = null;
    public GameObject phase4 = null;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void SetCurrentModel(string msg) 
    {
        int phaseNum = int.Parse(msg);

        // Only one active model carries the Player tag at a time. The old one is deactivated and
        // destroyed before the new stage is spawned.
        GameObject g = GameObject.FindGameObjectWithTag("Player");
        switch (phaseNum) {
            case 1: {
                if(g != null) {
                    // Destroy waits until the end of the frame, so the old model is deactivated
                    // first: the camera's tag search then finds only the new one.
                    g.SetActive(false);
                    Destroy(g);
                }
                // Every stage uses the same position and rotation as the summoner in
                // ListenManager, so swapping models does not move the plant.
                Instantiate(
                        phase1,
                        new Vector3(0.0f,0.0f,0.0f),
                        Quaternion.Euler(-90.0f, 0.0f, 150.0f)
                    );
                }
                break;
            case 2: {
                if(g != null) {
                    g.SetActive(false);
                    Destroy(g);
                }
                Instantiate(
                        phase2,
                        new Vector3(0.0f,0.0f,0.0f),
                        Quaternion.Euler(-90.0f, 0.0f, 150.0f)
                    );
                }
                break;
            case 3: {
                if(g != null) {
                    g.SetActive(false);
                    Destroy(g);
                }
                Instantiate(
                        phase3,
                        new Vector3(0.0f,0.0f,0.0f),
                        Quaternion.Euler(-90.0f, 0.0f, 150.0f)
                    );
                }
                break;
            case 4: {
                if(g != null) {
                    g.SetActive(false);
                    Destroy(g);
                }
                Instantiate(
                        phase4,
                        new Vector3(0.0f,0.0f,0.0f),
                        Quaternion.Euler(-90.0f, 0.0f, 150.0f)
                    );
                }
                break;
            default: break;
        }
        // Tells the camera to find the plant again and reset its orbit. This also runs for unknown
        // stage numbers.
        GameObject.Find("Main Camera").SendMessage("SetPlant");

    }
}
