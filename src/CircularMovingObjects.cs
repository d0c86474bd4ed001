/*
 * Spaces the listed transforms evenly on a circle of radius Radious around this object and turns
 * the ring on each physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircularMovingObjects : MonoBehaviour {

    public List<Transform> ObjectList = new List<Transform>();
    public float Radious = 1;
    public float Frequency = 1;
    private float m_curAng = 0;

    [ContextMenu("Reset ObjectList")]
    void Reset() {
        ObjectList.Clear();
        for (int i = 0; i < transform.childCount; ++i) {
            ObjectList.Add(transform.GetChild(i));
        }        
        FixedUpdate();
    }
     
	void FixedUpdate () {
        float angStep = 2f*Mathf.PI / ObjectList.Count;
        float ang = m_curAng;
        for (int i = 0; i < ObjectList.Count; ++i) {
            Transform trans = ObjectList[i];
            trans.localPosition = new Vector3(Radious * Mathf.Cos(ang), Radious * Mathf.Sin(ang), 0);
            ang += angStep;
        }

        // fix for the different result between in editor/playing and in game/playing
        if (Frequency >= 0f && Frequency < 1e-5f) {
            Frequency = 1e-5f;
        } else if (Frequency <= 0f && Frequency > -1e-5f) {
            Frequency = -1e-5f;
        }

        // Frequency works as seconds per turn: with a value of 2, each step adds pi times
        // deltaTime radians, giving a full circle every 2 seconds.
        m_curAng += 2f * Time.deltaTime * Mathf.PI / Frequency;
        m_curAng = m_curAng % (2f * Mathf.PI);
    }
}
