/*
 * Once at Start, gives the object the shared block material at index LevelGenerator.back_colour +
 * 10.
 */
using UnityEngine;

public class set_celebration_circle_colour : MonoBehaviour
{

  public GameObject this_object;

  void Start()
  {
    this_object.GetComponent<Renderer>().sharedMaterial = Colours.Instance.blockMaterials[LevelGenerator.back_colour + 10];
  }


}
