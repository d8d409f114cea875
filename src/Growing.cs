using UnityEngine;

public class Growing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Throws a FormatException when msg is not a plain integer; the parsed value is not kept.
    /// </summary>
    private void SetGrown(string msg) 
    {
        int grown = int.Parse(msg);
    }
}
