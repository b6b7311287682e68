/*
 * Scrolls two child instances of a prefab leftward along local x. Once either one passes x < -10,
 * it is moved right by a fixed step. They are moved only while the game manager reports a positive
 * time scale and speed.
 */
using UnityEngine;

public class MeshLevel : MonoBehaviour {

    public float speed;
    public GameObject prefab;
    GameObject meshOne, meshTwo;
    Vector3 movementVec;

    void Start()
    {
        // The copies are created at world x 0 and 29.85 with the parent's rotation, then
        // reparented under this object, which keeps their world positions.
        meshOne = (GameObject)Instantiate(prefab, new Vector3(0, 0, 0), transform.parent.transform.rotation);
        meshTwo = (GameObject)Instantiate(prefab, new Vector3(29.85f, 0, 0), transform.parent.transform.rotation);
        meshOne.transform.parent = this.transform;
        meshTwo.transform.parent = this.transform;

        // Speed is applied per frame and is not scaled by deltaTime; Start already applies one
        // step before the first Update.
        movementVec = new Vector3(speed,0, 0);

        meshOne.transform.localPosition = new Vector3(meshOne.transform.localPosition.x -movementVec.x,0,0);
        meshTwo.transform.localPosition = new Vector3(meshTwo.transform.localPosition.x - movementVec.x,0, 0);
    }

    void Update()
    {
        if (GameManager.Instance.GetTimeScale() > 0 && GameManager.Instance.GetSpeed() > 0)
        {
            meshOne.transform.localPosition = new Vector3(meshOne.transform.localPosition.x - movementVec.x, 0,0);
            meshTwo.transform.localPosition = new Vector3(meshTwo.transform.localPosition.x - movementVec.x,0, 0);
        }

        // The wrap check runs even while movement is paused. With the 19.85 step, a copy at x =
        // -10.2 jumps to 9.65.
        if (meshOne.transform.localPosition.x < -10)
        {
            meshOne.transform.localPosition = meshOne.transform.localPosition + new Vector3(19.85f,0, 0);
        }

        if (meshTwo.transform.localPosition.x < -10)
        {
            meshTwo.transform.localPosition = meshTwo.transform.localPosition + new Vector3(19.85f,0, 0);
        }
       
    }

}
