/*
 * Tile flip and rotation flags sit in high bits, so they combine; also declares a force-build
 * interface.
 */
using System;
using tk2dRuntime;
using UnityEngine;

[Flags]
public enum tk2dTileFlags
{
		None = 0x00000000,
		FlipX = 0x01000000,
		FlipY = 0x02000000,
		Rot90 = 0x04000000
}

namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild
	{
			bool UsesSpriteCollection (tk2dSpriteCollectionData spriteCollection);

			void ForceBuild ();
	}
}
