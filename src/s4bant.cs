using UnityEngine;

/// <summary>
/// Scrolls the belt texture 1.5 UV units per second in X.
/// </summary>
public class s4bant : MonoBehaviour
{
    public Material adssa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Changing the Material asset this way also moves every renderer that shares it.
        adssa.mainTextureOffset = new Vector2(adssa.mainTextureOffset.x + 1.5f * Time.deltaTime, adssa.mainTextureOffset.y);
    }
}
