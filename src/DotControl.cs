using UnityEngine;

public class DotControl : MonoBehaviour {
    public Transform Move;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Kept 0.005 below Move when above it; after a horizontal drift of more than 0.02 it is
        // moved 0.005 above Move.
        if (transform.position.y > Move.position.y)
        {
            transform.position = new Vector3(transform.position.x, Move.position.y - 0.005f, transform.position.z);

        }else if (Mathf.Abs(transform.position.x - Move.position.x) > 0.02f)
        {
            transform.position = Move.position - Vector3.down * 0.005f;
        }
	}
}
