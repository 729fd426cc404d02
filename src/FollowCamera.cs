/*
 * Moves this object each frame toward the target's position plus a fixed offset, easing each axis
 * on its own; if no target is assigned, it looks up the object tagged Player at start.
 */
using UnityEngine;
public class FollowCamera 
: MonoBehaviour {

	public Transform m_Target;
	public float m_XOffset;
    public float m_YOffset;
    public float m_ZOffset;
	public float m_DampTime = 1f;
    float margin=0.1f;

    // Use this for initialization
    void Start () 
    {
        if(m_Target == null)
         {
             m_Target=GameObject.FindGameObjectWithTag("Player").transform;
         }
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if (m_Target)
        {
                float newCamerapPosX=m_Target.position.x+m_XOffset;
                float newCamerapPosY=m_Target.position.y+m_YOffset;
                float newCamerapPosZ=m_Target.position.z+m_ZOffset;

                
                // On each axis, a gap larger than margin closes by the fraction
                // m_DampTime·deltaTime per frame, so 1 × 0.02 is 2% at 50 fps; a gap of 0.1 or
                // less is closed at once.
                if(Mathf.Abs(transform.position.x-newCamerapPosX)>margin)
                {
                    newCamerapPosX = Mathf.Lerp(transform.position.x, newCamerapPosX, m_DampTime * Time.deltaTime);
                }

                if(Mathf.Abs(transform.position.y-newCamerapPosY)>margin)
                {
                    newCamerapPosY = Mathf.Lerp(transform.position.y, newCamerapPosY, m_DampTime * Time.deltaTime);
                }
                if(Mathf.Abs(transform.position.z-newCamerapPosZ)>margin)
                {
                    newCamerapPosZ = Mathf.Lerp(transform.position.z, newCamerapPosZ, m_DampTime * Time.deltaTime);
                }

                transform.position = new Vector3(newCamerapPosX, newCamerapPosY, newCamerapPosZ);
        }
	}
}
