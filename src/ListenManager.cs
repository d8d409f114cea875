using System;
using UnityEngine;

public class ListenManager : MonoBehaviour
{
    public GameObject summon1 = null;
    public GameObject summon2 = null;
    public GameObject summon3 = null;

    private int plant = 0;
    private int phase = 0;
    private int maxPhase = 0;
    private GameObject ob = null;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    // 식물 초기화
    private void PlantInit(String msg) 
    {
        // The code is read one digit per character: the first is the plant kind, the second the
        // starting stage. A message shorter than two characters throws, so "13" means kind 1 at
        // stage 3.
        plant = int.Parse(msg[0].ToString());
        phase = int.Parse(msg[1].ToString());
        switch (plant) {
            case 1:
            case 2:
            case 3: {
                ob = Instantiate(
                        plant == 1 ? summon1 : plant == 2 ? summon2 : summon3,
                        new Vector3(0.0f,0.0f,0.0f),
                        Quaternion.Euler(-90.0f, 0.0f, 150.0f)
                    );
                // Summoner1 receives this by SendMessage, so the method name must match exactly.
                ob.SendMessage("SetCurrentModel", phase+"");
                // GrowUp stops at this stage, the last that the summoner knows.
                maxPhase = 4;
                }
                break;
            default: break;
        }
    }
    private void GrowUp() 
    {
        // Before PlantInit has created a plant, phase and maxPhase are both 0, so this check
        // blocks the call on a null object.
        if(phase < maxPhase) {
            phase++;
            ob.SendMessage("SetCurrentModel", phase+"");
        }
    }
}
