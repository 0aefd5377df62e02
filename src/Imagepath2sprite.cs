/*
 * Turns an image file path into a Sprite in three steps: it reads the whole file into a byte
 * array, decodes the bytes into a Texture2D, then wraps the full texture in a Sprite whose pivot
 * is the centre.
 */
using System.IO;
using UnityEngine;
/// <summary>
/// 根据地址，返回对应图片的精灵sprite
/// </summary>
public class Imagepath2sprite : ScriptableObject
{
    public static Sprite getSprite(string imagePath)
    {
        return ChangeToSprite(ByteToTex2d(imageToByte(imagePath)));
    }

    public static byte[] imageToByte(string path)
    {
        using (FileStream fsRead = new FileStream(path, FileMode.Open))
        {
            byte[] bytes = new byte[(int)fsRead.Length];
            fsRead.Read(bytes, 0, bytes.Length);

            fsRead.Close();

            return bytes;
        }
    }

    /// <summary>  
    /// Texture转换为2d  
    /// </summary>  
    /// <param name="bytes"></param>  
    /// <returns></returns>  
    public static Texture2D ByteToTex2d(byte[] bytes)
    {
        int _width = 500;
        int _height = 500;
        // The 500×500 size is only a starting size, because LoadImage replaces it with the decoded
        // image's own dimensions, so the sprite rect below matches the picture.
        Texture2D tex2d = new Texture2D(_width, _height);
        tex2d.LoadImage(bytes);               //载入图片  

        return tex2d;
    }


    /// <summary>  
    /// Texture转换为Sprite  
    /// </summary>  
    /// <param name="tex"></param>  
    /// <returns></returns>  
    private static Sprite ChangeToSprite(Texture2D tex)
    {
        return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
}
