/*
 * Saves and loads Sprite objects in Easy Save 2. Write stores the texture, the texture rect, a
 * pivot and a pixels-per-unit value worked out from the sprite's bounds, and then the name. Read
 * takes them back in that order and passes them to Sprite.Create.
 */
using UnityEngine;
using System.ComponentModel;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ES2_Sprite : ES2Type
{
	public ES2_Sprite() : base(typeof(UnityEngine.Sprite)) { key = 31; }
	public override void Write(object data, ES2Writer writer)
	{
		UnityEngine.Sprite sprite = (UnityEngine.Sprite)data;
		writer.Write(sprite.texture);
		writer.Write(sprite.rect);
        // This turns the bounds centre into a normalized pivot: a centre of 0 gives 0.5, and a
        // centre of -0.5 with extents of 0.5 gives 1.
        float x = ((-sprite.bounds.center.x / sprite.bounds.extents.x)/2)+0.5f;
        float y = ((-sprite.bounds.center.y / sprite.bounds.extents.y)/2)+0.5f;
        writer.Write(new UnityEngine.Vector2(x,y)); // Fixes the Pivot issues 
        // Texture pixels divided by world width: 100 px over 1 unit gives 100 PPU.
        writer.Write(sprite.textureRect.width/ sprite.bounds.size.x); // Fixes the PPU issues
        writer.Write(sprite.name);

    }

    public override object Read(ES2Reader reader)
	{
        UnityEngine.Texture2D texture = reader.Read<UnityEngine.Texture2D>();
        UnityEngine.Rect rect = reader.Read<UnityEngine.Rect>();
        UnityEngine.Vector2 pivot = reader.Read<UnityEngine.Vector2>();
        float ppu = reader.Read<float>();
        UnityEngine.Sprite sprite = UnityEngine.Sprite.Create(texture, rect, pivot, ppu);
        sprite.name = reader.Read<string>();

        return sprite;
	}
}
