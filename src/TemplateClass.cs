/*
 * Plain serializable settings record pairing a template object with pooling fields; no behavior.
 */
using System;
using UnityEngine;


/// <summary>
/// Serializable lets Unity save and show these public fields when embedded elsewhere.
/// </summary>
[Serializable()]
public class TemplateClass {
     public GameObject Template;
     public string PoolName;
     public int PoolSize;
     public bool AutoResize;
     public bool InstantiateOnAwake;
     public bool Shared;
     
 }
