using System.IO;
using UnityEngine;
/// <summary>
/// 根据地址，返回对应图片的精灵sprite
/// </summary>
public class Imagepath2sprite : ScriptableObject
{
    public static Sprite getSprite(string imagePath)
    {
        return ChangeToSprite(ByteToTex2d(byteToImage(imagePath)));
    }

    public static byte[] byteToImage(string path)
    {
        using (FileStream fsRead = new FileStream(path, FileMode.Open))
        {
            int fsLen = (int)fsRead.Length;

            byte[] heByte = new byte[fsLen];
            fsRead.Read(heByte, 0, heByte.Length);

            fsRead.Close();

            return heByte;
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
        int _higth = 500;
        Texture2D tex2d = new Texture2D(_width, _higth);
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
        return Sprite.Create(tex, new UnityEngine.Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
}
