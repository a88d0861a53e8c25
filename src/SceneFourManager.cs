using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds mission four's UI, reached through the instance set in Awake.
/// </summary>
public class SceneFourManager : MonoBehaviour
{
    public static SceneFourManager instance;
    public GameObject missionCompleted;
    public GameObject failed;
    public Image parkingImage;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
