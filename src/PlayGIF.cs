/*
 * Loads an image from a URL into a RawImage on Start, and in Update cycles through the textures in
 * tex2DList at the fps rate, showing each one on the Image sprite and on the renderers in Ims.
 * getGifFrames turns a System.Drawing GIF into such Texture2D frames, and Bitmap2Byte supplies
 * each frame's PNG bytes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;//引入System.Drawing.Imaging名字空间用来设置GIF动画的相对时间
using UnityEngine.UI;

public class PlayGIF : MonoBehaviour
{
    [SerializeField]
    private float fps = 30;//当前播放帧率
    private List<Texture2D> tex2DList = new List<Texture2D>();//自定义GIF信息集合
    private float time;
    public UnityEngine.UI.Image Im;
    public GameObject[] Ims;
	public RawImage _Image;

    // Use this for initialization
    void Start()
    {
		string url;
		// The path from LandListDataControl is used when it is non-null; otherwise the fixed URL
		// below is loaded.
		if (LandListDataControl.GetIns().getGifPath() != null)
		{
            url = LandListDataControl.GetIns().getGifPath();
        }
		else
        {
			url = "https://static.example/saas/img/place/2773.png?t=67c6a1e7ce56d3d6fa748ab6d9af3fd7";
        }
        
		StartCoroutine(setGalviLioImg(url));
	}

	IEnumerator setGalviLioImg(string url) {
        WWW www = new WWW(url);
        // Waits for the download to finish, so the texture is assigned only after the data
        // arrives, and only when it came without an error.
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            _Image.GetComponent<RawImage>().texture = www.texture;
        }
        // Dispose runs whether or not the download reported an error, after any texture has been
        // taken from it.
        www.Dispose();
    }
    void Update()//精灵帧动画播放
    {
        if (tex2DList.Count > 0)
        {
            time += Time.deltaTime;
            // For example, fps 30, 1.1 seconds elapsed and 12 frames give (int)33 % 12 = 9, so
            // playback loops without ever resetting time.
            int index = (int)(time * fps) % tex2DList.Count;//获取当前帧率下的总时间对应的所有帧中的真实帧数
            if (Im != null)//获取Image组件，通过sprite精灵显示
            {
                // A new Sprite is built on every frame from the current texture, covering its full
                // size with a centred pivot.
                Im.sprite = Sprite.Create(tex2DList[index], 
                    new Rect(0, 0, tex2DList[index].width, tex2DList[index].height),
                    new Vector2(0.5f, 0.5f));
            }
            if (Ims.Length > 0)//获取所有GIF栅格化模型的Texture2D贴图，通过替换贴图动态显示动画
            {
                for (int i = 0; i < Ims.Length; i++)
                {
                    // Reading material gives each renderer its own material instance, so the
                    // texture change does not reach the shared material asset.
                    Ims[i].GetComponent<Renderer>().material.mainTexture = tex2DList[index];
                }
            }
        }
    }

    //获取GIF图片的每一帧并转换成自定义的Texture2D格式
    private List<Texture2D> getGifFrames(System.Drawing.Image image)
    {
        List<Texture2D> list = new List<Texture2D>();
        // A null image yields an empty list instead of throwing.
        if (image != null)
        {
            Debug.Log("图片张数："+ image.FrameDimensionsList.Length);
            //Gif动画是每个时间点有一张对应图片，即每个关键帧对应一个时间戳
            FrameDimension frameDimensions = new FrameDimension(image.FrameDimensionsList[0]);
            int frameCount = image.GetFrameCount(frameDimensions);//获取Gif图片中保存的总帧数
            for (int i = 0; i < frameCount; i++)//根据总帧数循环获取每一帧的信息
            {
                image.SelectActiveFrame(frameDimensions, i);//获取Gif对应时间内真实图片的帧数
                Bitmap bitmap = new Bitmap(image.Width, image.Height);//根据Gif中保存的宽高新建当前帧图片

                //Graphics可以将当前图片绘制为指定大小，并且和原图一样清晰，是一种抗锯齿的图像处理方式
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {   //将Gif对应时间内的图片的原大小绘制进当前新建的图片
               //PointF是与图片对应的UI坐标点
                    g.DrawImage(image, PointF.Empty);
                }

                //通过获取的Bitmap格式图片的宽高，重新创建一个新的Texture2D类型的贴图
                Texture2D tex2D = new Texture2D(bitmap.Width, bitmap.Height, TextureFormat.ARGB32, true);
                // LoadImage decodes the PNG bytes and replaces this texture's size and format with
                // those of the decoded image.
                tex2D.LoadImage(Bitmap2Byte(bitmap));//将当前帧对应的位图信息重新转换成新创建的Texture2D贴图
                list.Add(tex2D);
            }
        }
        return list;
    }

    //将Bitmap格式的位图转换成byte字节集
    private byte[] Bitmap2Byte(Bitmap bitmap)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            //根据Bitmap对应的ImageFormat类型将位图数据存储byte字节集中
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            byte[] data = new byte[stream.Length];
            // Save leaves the stream position at its end, so the stream is rewound before Read
            // copies the bytes out.
            stream.Seek(0, SeekOrigin.Begin);
            //从byte字节集中获取信息
            stream.Read(data, 0, System.Convert.ToInt32(stream.Length));
            return data;
        }
    }
}
