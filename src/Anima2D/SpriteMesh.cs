/*
 * ScriptableObject asset that serializes a sprite, a shared mesh and a hidden version number, and
 * exposes the sprite and mesh read-only.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Anima2D
{
	public class SpriteMesh : ScriptableObject 
	{
		public const int api_version = 4;

		[SerializeField][HideInInspector]
		private int m_ApiVersion;
		
		/// <summary>
		/// FormerlySerializedAs lets assets saved with the old field name "sprite" still load into
		/// m_Sprite.
		/// </summary>
		[FormerlySerializedAs("sprite")]
		[SerializeField]
		private Sprite m_Sprite;
		
		[SerializeField]
		private Mesh m_SharedMesh;
		
		public Sprite sprite { get{ return m_Sprite; } }
		public Mesh sharedMesh { get { return m_SharedMesh; } }
	}
}
