// Replacement for Standard Assets' ImageEffectBase, written from its two callers here: the shader set in
// the inspector and the material made from it that the effects set and blit through.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;

	protected Material material
	{
		get
		{
			if (m_Material == null)
				m_Material = new Material(shader);
			return m_Material;
		}
	}
}
