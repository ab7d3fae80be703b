using UnityEngine;
using UnityEngine.SceneManagement;

public class phy_velverio_036 : MonoBehaviour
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
    /// Reloads the active scene after clearing Lab3D.labObjs, restoring every object to its
    /// starting state.
    /// </summary>
    public void Again()

    {
        Scene scene = SceneManager.GetActiveScene();
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(scene.name);

    }

}
