/*
 * Switches MonoBehaviours and Renderers on or off by the distance from this object to a camera, in
 * three bands: under 45000 units is LOD0, 45000 to under 90000 is LOD1, and 90000 or more is LOD2.
 * LOD_Component and LOD_renderer entries from the inspector are resolved once in Awake into a full
 * list per kind plus per-band lists. CheckLOD then runs on a repeating timer and applies only the
 * lists for the band just entered. Entries in the disable arrays are on when near and off when
 * far; entries in the enable arrays are the reverse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Identifies a component by its type name on a given GameObject; Awake looks it up with
/// GetComponent(string), and _LOD picks the band from which it is switched.
/// </summary>
[Serializable]
public class LOD_Component
{
    public string componentName;
    public GameObject componentGameObject;
    /// <summary>
    /// Defaults to LOD0, which Awake files with the LOD1 entries.
    /// </summary>
    public component_LOD_module.LOD_LEVEL _LOD = 0;

}
/// <summary>
/// Like LOD_Component, but switches the Renderer of rendererGameObject.
/// </summary>
[Serializable]
public class LOD_renderer
{

    public GameObject rendererGameObject;
    public component_LOD_module.LOD_LEVEL _LOD = 0;
}

public class component_LOD_module : MonoBehaviour
{
    /// <summary>
    /// Optional; Awake falls back to Camera.main, which must then exist.
    /// </summary>
    public Transform camera_transform;
    public LOD_Component[] disableComponents;
    public LOD_Component[] enableComponents;
    public LOD_renderer[] enableRenderers;
    public LOD_renderer[] disableRenderers;
    /// <summary>
    /// Band limits in world units, compared with the straight-line distance.
    /// </summary>
    private float LOD1_Distance = 45000.0f;
    private float LOD2_Distance = 90000.0f;
    private Transform cam;
    private Transform trans;
    /// <summary>
    /// Starts as LOD0, the first enum value, so a first check inside 45000 units changes nothing
    /// and the objects keep the state the scene gave them.
    /// </summary>
    private LOD_LEVEL current_LOD;
    /// <summary>
    /// The full lists hold every entry whatever its band and are used only when returning to LOD0,
    /// which undoes the LOD1 and LOD2 changes in one pass.
    /// </summary>
    private List<MonoBehaviour> disable_components = new List<MonoBehaviour>();
    private List<MonoBehaviour> disable_componentsLOD1 = new List<MonoBehaviour>();
    private List<MonoBehaviour> disable_componentsLOD2 = new List<MonoBehaviour>();
    private List<MonoBehaviour> enable_components = new List<MonoBehaviour>();
    private List<MonoBehaviour> enable_componentsLOD1 = new List<MonoBehaviour>();
    private List<MonoBehaviour> enable_componentsLOD2 = new List<MonoBehaviour>();
    private List<Renderer> enable_renderers = new List<Renderer>();
    private List<Renderer> enable_renderersLOD1 = new List<Renderer>();
    private List<Renderer> enable_renderersLOD2 = new List<Renderer>();
    private List<Renderer> disable_renderers = new List<Renderer>();
    private List<Renderer> disable_renderersLOD1 = new List<Renderer>();
    private List<Renderer> disable_renderersLOD2 = new List<Renderer>();
    public enum LOD_LEVEL
    {
        LOD0,
        LOD1,
        LOD2
    }

    /// <summary>
    /// Holds the band left by the latest switch; CheckLOD sets it before reading it.
    /// </summary>
    private LOD_LEVEL previous_LOD = LOD_LEVEL.LOD1;
    private float updateInterval = 3.5f; //just a number to space out the updates so it is not being called every frame
    // Use this for initialization
    void Awake()
    {

        //Use spefificed transform to reference as camera to look for distance or just use camera.main
        if (camera_transform != null)
        {
            cam = camera_transform;
        }
        else
        {
            cam = Camera.main.transform;
        }


        trans = transform;
        foreach (LOD_Component _lod_component in disableComponents)
        {
            // The as-cast gives null unless the name matches a MonoBehaviour type on that object,
            // so the name must match one exactly.
            MonoBehaviour comp = _lod_component.componentGameObject.GetComponent(_lod_component.componentName) as MonoBehaviour;

            disable_components.Add(comp);
            switch (_lod_component._LOD)
            {
                case LOD_LEVEL.LOD0:
                    // There is no separate LOD0 list: an entry tagged LOD0 switches at the LOD1
                    // boundary, like one tagged LOD1.
                    disable_componentsLOD1.Add(comp);
                    break;
                case LOD_LEVEL.LOD1:
                    if (!disable_componentsLOD1.Contains(comp))
                    {//only add if it is not already in this list
                        disable_componentsLOD1.Add(comp);
                    }
                    break;
                case LOD_LEVEL.LOD2:
                    // LOD2 entries are kept out of the LOD1 lists, so they switch only at 90000
                    // units or more.
                    disable_componentsLOD2.Add(comp);
                    break;
                default:

                    break;

            }
        }
        foreach (LOD_Component _lod_component in enableComponents)
        {
            MonoBehaviour comp = _lod_component.componentGameObject.GetComponent(_lod_component.componentName) as MonoBehaviour;

            enable_components.Add(comp);
            switch (_lod_component._LOD)
            {
                case LOD_LEVEL.LOD0:
                    enable_componentsLOD1.Add(comp);
                    break;
                case LOD_LEVEL.LOD1:
                    if (!enable_componentsLOD1.Contains(comp))
                    {//only add if it is not already in this list
                        enable_componentsLOD1.Add(comp);
                    }
                    break;
                case LOD_LEVEL.LOD2:
                    enable_componentsLOD2.Add(comp);
                    break;
                default:

                    break;

            }
        }
        foreach (LOD_renderer comp in enableRenderers)
        {
            // Uses the legacy renderer shortcut, which gives the Renderer attached to that object.
            Renderer rend = comp.rendererGameObject.renderer;
            enable_renderers.Add(rend);
            switch (comp._LOD)
            {
                case LOD_LEVEL.LOD0:
                    enable_renderersLOD1.Add(rend);
                    break;
                case LOD_LEVEL.LOD1:
                    if (!enable_renderersLOD1.Contains(rend))
                    {//only add if it is not already in this list
                        enable_renderersLOD1.Add(rend);
                    }
                    break;
                case LOD_LEVEL.LOD2:
                    enable_renderersLOD2.Add(rend);
                    break;
                default:

                    break;

            }
        }
        foreach (LOD_renderer comp in disableRenderers)
        {
            Renderer rend = comp.rendererGameObject.renderer;
            disable_renderers.Add(rend);
            switch (comp._LOD)
            {
                case LOD_LEVEL.LOD0:
                    disable_renderersLOD1.Add(rend);
                    break;
                case LOD_LEVEL.LOD1:
                    if (!disable_renderersLOD1.Contains(rend))
                    {//only add if it is not already in this list
                        disable_renderersLOD1.Add(rend);
                    }
                    break;
                case LOD_LEVEL.LOD2:
                    disable_renderersLOD2.Add(rend);
                    break;
                default:

                    break;

            }
        }
        // A random start between 0 and 3.5 seconds staggers the checks of many instances; after
        // that each instance checks every 3.5 seconds.
        float time = UnityEngine.Random.Range(0, updateInterval);
        // InvokeRepeating finds CheckLOD by name, so renaming the method stops the checks without
        // a compile error.
        InvokeRepeating("CheckLOD", time, updateInterval);//spaces out the updates over time
    }
    void CheckLOD()
    {


        // Example: at 50000 units the middle branch runs; exactly 45000 also counts as LOD1,
        // because the lower limits use >=.
        float distance = (Vector3.Distance(trans.position, cam.position));
        // The current_LOD guards mean each band's lists are applied once, when the band is
        // entered, not on every check.
        if (distance < LOD1_Distance && current_LOD != LOD_LEVEL.LOD0)
        {
            current_LOD = LOD_LEVEL.LOD0;
            //enable higher lods on the list
            foreach (MonoBehaviour comp in disable_components)
            {
                comp.enabled = true;
            }
            foreach (MonoBehaviour comp in enable_components)
            {
                comp.enabled = false;
            }
            foreach (Renderer comp in disable_renderers)
            {
                comp.enabled = true;
            }
            foreach (Renderer comp in enable_renderers)
            {
                comp.enabled = false;
            }
        }
        else if (distance >= LOD1_Distance && distance < LOD2_Distance && current_LOD != LOD_LEVEL.LOD1)
        {
            // Moving to LOD1 applies the LOD1 lists. Coming down from LOD2, the LOD2 entries
            // are first put back as they were before LOD2.
            previous_LOD = current_LOD;
            current_LOD = LOD_LEVEL.LOD1;
            if (previous_LOD == LOD_LEVEL.LOD2)
            {
                foreach (MonoBehaviour comp in disable_componentsLOD2) comp.enabled = true;
                foreach (MonoBehaviour comp in enable_componentsLOD2) comp.enabled = false;
                foreach (Renderer comp in disable_renderersLOD2) comp.enabled = true;
                foreach (Renderer comp in enable_renderersLOD2) comp.enabled = false;
            }
            //lower the current lods on the list
            foreach (MonoBehaviour comp in disable_componentsLOD1)
            {
                comp.enabled = false;
            }
            foreach (MonoBehaviour comp in enable_componentsLOD1)
            {
                comp.enabled = true;
            }
            foreach (Renderer comp in disable_renderersLOD1)
            {
                comp.enabled = false;
            }
            foreach (Renderer comp in enable_renderersLOD1)
            {
                comp.enabled = true;
            }
        }
        else if (distance >= LOD2_Distance && current_LOD != LOD_LEVEL.LOD2)
        {
            // Example: if one check sees 30000 units and the next sees 120000, the object goes
            // from LOD0 straight to LOD2, so the LOD1 lists are applied as well as the LOD2 ones.
            // An object first seen at 90000 or more takes this path too, because current_LOD
            // starts at LOD0.
            previous_LOD = current_LOD;
            current_LOD = LOD_LEVEL.LOD2;
            //lower the current lods on the list

            if (previous_LOD == LOD_LEVEL.LOD0)
            {//disable lod1 components as well if it was switched from lod 0

                foreach (MonoBehaviour comp in disable_componentsLOD1)
                {
                    comp.enabled = false;
                }
                foreach (MonoBehaviour comp in enable_componentsLOD1)
                {
                    comp.enabled = true;
                }
                foreach (Renderer comp in disable_renderersLOD1)
                {
                    comp.enabled = false;
                }
                foreach (Renderer comp in enable_renderersLOD1)
                {
                    comp.enabled = true;
                }
            }
            // After any switch to LOD2, both the LOD1 and LOD2 lists are in their far state, which
            // the LOD1 branch relies on when it restores only the LOD2 lists.
            foreach (MonoBehaviour comp in disable_componentsLOD2)
            {
                comp.enabled = false;
            }
            foreach (MonoBehaviour comp in enable_componentsLOD2)
            {
                comp.enabled = true;
            }
            foreach (Renderer comp in disable_renderersLOD2)
            {
                comp.enabled = false;
            }
            foreach (Renderer comp in enable_renderersLOD2)
            {
                comp.enabled = true;
            }
        }
    }
}
