/*
 * A singleton that, in Awake, appends every active NewtonBody found in the scene to bodies.
 */
using System.Collections.Generic;
using UnityEngine;


public class TestListSystem : MonoBehaviour {
    public List<NewtonBody> bodies;
    private static TestListSystem _instance;

    public static TestListSystem instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    void Awake()
    {
        if (_instance == null)
            _instance = this;

        // This appends to the existing list, so any entries already set in the inspector are kept.
        bodies.AddRange(FindObjectsOfType(typeof(NewtonBody)) as NewtonBody[]);
    }
}
