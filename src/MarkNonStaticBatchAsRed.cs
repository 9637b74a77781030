/*
 * Every 60th frame, tints red each renderer that is not part of a static batch and, when
 * MarkMeshColliders is set, tints cyan the renderer of each mesh collider, logging both counts.
 * Start destroys the component.
 */
using UnityEngine;

public class MarkNonStaticBatchAsRed : MonoBehaviour 
{
  public bool MarkMeshColliders = false;
  
  int mnUpdates;
	
	// Use this for initialization
	void Start () 
	{
    Destroy(this); 
	}
	
	// Update is called once per frame
	void Update () 
	{
    mnUpdates++;
    // The scene-wide search is costly, so it runs once every 60 frames.
    if((mnUpdates % 60) == 0)
    {
      Renderer[] laRenders = (Renderer[])FindObjectsOfType(typeof(Renderer));
      Debug.Log("Found " + laRenders.Length.ToString() + " renderers");
      
      for(int i = 0; i < laRenders.Length; i++)
      {
        if(!laRenders[i].isPartOfStaticBatch)
        {
          laRenders[i].material.color = Color.red;
        }
      }
      
      if(MarkMeshColliders)
      {
        MeshCollider[] laColliders = (MeshCollider[])FindObjectsOfType(typeof(MeshCollider));
        Debug.Log("Found " + laColliders.Length.ToString() + " MeshColliders");
      
        for(int i = 0; i < laColliders.Length; i++)
        {		
          laColliders[i].renderer.material.color = Color.cyan;
        }
      }// End if(MarkMeshColliders)
    }// End if 60th frame
  }// End Update()
}// End MarkNonStaticBatchAsRed
