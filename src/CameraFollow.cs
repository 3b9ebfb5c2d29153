using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float smoothing = 2;
    Vector3 offset;

    float lowX;
    float lowY;
    // Start is called before the first frame update
    void Start()
    {
        // Offset is fixed at start, so the camera keeps the same relative position to the target.
        offset = transform.position - target.position;
        lowX = transform.position.x;
        lowX = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        
         Vector3 pos =target.position + offset;
        // Lerp with deltaTime gives an eased follow; a larger smoothing closes the gap faster.
        transform.position = Vector3.Lerp(transform.position, pos, smoothing * Time.deltaTime);

        
    }
}
