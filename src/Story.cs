/*
 * Defines a vertex layout holding a position, a packed color and one texture coordinate, and the
 * dialogue scenes that play before a boss fight. BaseStory moves a shared Time counter forward by
 * one step each time Z is pressed, or every frame while Ctrl is held, and plays a sound with each
 * step. Each scene subclass reads Time in its own Ctrl to switch portraits, the name label and the
 * text. Story_TouhouStage03_01 runs steps 0 to 9 as a two-character exchange. At step 10 it
 * enables the boss, changes the music, disposes its text box and clears the shared Story
 * reference.
 */
using SlimDX.Direct3D9;
using System.Runtime.InteropServices;

namespace Shooting
{
    #region TexturedColoredVertex

    /// <summary>Represents a vertex format with a position, a packed color, and one set of texture coordinates.</summary> 
    /// <remarks> 
    /// The declaration for this type is: 
    /// <para> 
    /// <code> 
    ///     VertexElement[] vertexElements =
    ///         new VertexElement[]
    ///         {
    ///             new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
    ///             new VertexElement(0, 16, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
    ///             new VertexElement(0, 12, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
    ///              VertexElement.VertexDeclarationEnd
    ///         };
    /// </code> 
    /// </para> 
    /// </remarks> 
    internal struct TexturedColoredVertex
    {
        /// <summary>
        /// The fields are declared in the same order as the offsets in VertexElements: position at
        /// byte 0, color at byte 12 and texture coordinate at byte 16. Reordering them would break
        /// that match.
        /// </summary>
        private SlimDX.Vector3 _position;
        private int _color;
        private SlimDX.Vector2 _texCoord;
        

        public SlimDX.Vector3 Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Gets or sets the 32-bit packed color of the vertex.
        /// </summary>
        public int Color
        {
            get { return _color; }
            set { _color = value; }
        }
        
        public SlimDX.Vector2 TextureCoordinate
        {
            get { return _texCoord; }
            set { _texCoord = value; }
        }

        

        /// <summary>
        /// Chaining to this() zero-fills every field first, so the struct is fully assigned before
        /// its property setters run.
        /// </summary>
        public TexturedColoredVertex(SlimDX.Vector3 position, SlimDX.Vector2 textureCoordinate, int color)
            : this()
        {
            Position = position;
            TextureCoordinate = textureCoordinate;
            Color = color;
        }

        public static int SizeBytes
        {

            // With the default sequential layout this is 12 + 4 + 8 = 24 bytes, the stride for one
            // vertex.
            get { return Marshal.SizeOf(typeof(TexturedColoredVertex)); }
        }
        /// <summary>Gets the flexible vertex format (FVF) that describes the vertex format of a vertex.</summary>
        /// <returns>A combination of <see cref="VertexFormat"/> values.</returns>
        public static VertexFormat Format { get { return VertexFormat.Position | VertexFormat.Diffuse | VertexFormat.Texture1; } }

        public static VertexElement[] VertexElements
        {
            get
            {
                // A new array is built on every read. The elements are listed out of offset order,
                // and the offsets still match the field layout.
                return new[]
        {
            new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
            new VertexElement(0, 16, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
            new VertexElement(0, 12, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
            VertexElement.VertexDeclarationEnd
        };
            }
        }
    }

    #endregion

    

    //Story全般クラス 再生に関する処理等を記述する。
    public class BaseStory : BaseObject
    {
        //Zキーが常に押されていると先に進めないため
        //フラグを付けてコントロールにおいてf1.つあたり
        //ストーリーを1カウントだけ進める。
        private bool Key_Z_Flag = true;
        /// <summary>
        /// A parameterless constructor that leaves StageData unset and does not register as the
        /// current story.
        /// </summary>
        public BaseStory()
        { }
        public BaseStory(StageDataPackage StageData)
        {   
            
            // StageData provides the sound playback and BGM changes used by Ctrl.
            this.StageData = StageData;

            // Registers this instance as the running dialogue. Story_TouhouStage03_01 sets Story
            // back to null when its dialogue ends.
            Story = this;
            // The boss is kept disabled while the dialogue runs. This step is skipped when Boss is
            // null.
            if (Boss != null) Boss.Enabled = false;
        }

        //ストーリーをZキーで進めるコントロール
        public override void Ctrl()
        {
            if (KClass.Key_Z || KClass.Key_Ctrl)
            {
                // Key_Z_Flag starts true, so a Z key that is already held when the story begins
                // does not skip the first line until it is released.
                if (Key_Z_Flag == false)
                {
                    Time += 1;

                    StageData.SoundPlay("se_plst00.wav");
                }
                // Holding Z alone sets the flag, so each press advances only once. Holding Ctrl
                // leaves the flag false, so Time rises every frame to fast-forward.
                if (KClass.Key_Ctrl != true) Key_Z_Flag = true;
            }
            else Key_Z_Flag = false;

        }

    }

    



    //章【霊】1
    class Story_TouhouStage03_01 : BaseStory
    {
        private CharacterL_Touhou CharL;
        private CharacterR_Touhou CharR;
        private StoryBox SBox;
        private CharacterName CharN;
        //コンストラクタ
        public Story_TouhouStage03_01(StageDataPackage StageData)
            : base(StageData)
        {
            // The right portrait is built from Komachi textures and drawn mirrored. The left
            // portrait uses Aya textures.
            CharR = new CharacterR_Touhou(StageData, "FaceKomachi_no");
            //片方をミラーリング
            CharR.TxtureObject2 = TextureObjectDictionary["FaceKomachi_base"];
            CharR.Mirrored = true;

            CharL = new CharacterL_Touhou(StageData, "FaceAya_no");
            CharL.TxtureObject2 = TextureObjectDictionary["FaceAya_base"];

            SBox = new StoryBox(StageData);

            // The name label starts hidden. From step 1 onward the switch enables it.
            CharN = new CharacterName(StageData, "ename_Komachi");
            CharN.Enabled = false;
        }

        public override void Ctrl()
        {
            // The base class runs first so that Time is already advanced when the switch below
            // reads it.
            base.Ctrl();

            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();
            CharN.Ctrl();
            // Even steps make the left character speak and odd steps make the right character
            // speak. The Active flag chooses the speaker and TxtureObject swaps the facial
            // expression. Values above 10 match no case and change nothing.
            switch (Time)
            {
                case 0:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];
                    SBox.Text = "不知不觉到三途河了呢。";
                    break;
                case 1:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_no"];
                    CharN.Enabled = true;
                    SBox.Text = "这不是活人该来的地方，快快离去。";
                    break;
                case 2:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];
                    SBox.Text = "哎呀，我不是人，是天狗。";
                    break;
                case 3:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_sw"];
                    CharN.Enabled = true;
                    SBox.Text = "反正都差不多吧...";
                    break;
                case 4:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];
                    // An embedded line break splits the text into two lines inside the text box.
                    SBox.Text = "这里的花也有着奇怪的感觉啊。会不会\r\n又是和上次花之异变相同的情况。";
                    break;
                case 5:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_an"];
                    CharN.Enabled = true;
                    SBox.Text = "你意思是我又在偷懒，导致幽灵堆积？";
                    break;
                case 6:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    CharN.Enabled = true;
                    SBox.Text = "那个...";
                    break;
                case 7:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_an"];
                    CharN.Enabled = true;
         
                    SBox.Text = "尽管我经常漫不经心地划船，经常和幽";
                    // Longer lines are built by appending '\n' characters between the pieces,
                    // which gives three lines here.
                    SBox.Text += '\n';
                    SBox.Text += "灵聊天，但是每天都兢兢业业的重复着";
                    SBox.Text += '\n';
                    SBox.Text += "无聊的摆渡工作唉。";
                    break;
                case 8:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    CharN.Enabled = true;
                    SBox.Text = "那个...";
                    break;
                case 9:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_no2"];
                    CharN.Enabled = true;
                    SBox.Text = "算了，反正你来都来了，就拿上等的弹\r\n幕来招待一下好了。";
                    break;
                case 10:
                    // Ends the dialogue. The boss is enabled and the music switches to the given
                    // BGM file; the numeric arguments are passed to ChangeBGM as they stand.
                    Boss.Enabled = true;
                    StageData.ChangeBGM(@".\BGM\火龍狂演-Karyuu Kyouen-.wav", 0, 0, 255, 1055500, 4720000);
                    SBox.Dispose();
                    // Clearing Story releases this scene from the shared reference set in the base
                    // constructor.
                    Story = null;
                    // Turns on the warp effect of the 3D background once the fight begins.
                    Background3D.WarpEnabled = true;
    
                    break;
            }
        }


        public override void Show()
        {
            // The portrait that is not speaking is drawn first and the active one is drawn last,
            // so the speaker is painted over the other. The text box and name label come after
            // both portraits.
            if (CharR.Active == true)
            {
                CharL.Show();
                CharR.Show();
            }
            else
            {
                CharR.Show();
                CharL.Show();
            }

            SBox.Show();
            CharN.Show();
        }

    }



    //BOSSストーリー アイテムに関する処理等を記述する。
    internal class BaseStoryItem : BaseObject
    {
        /// <summary>
        /// Only stores the stage data. Item behaviour is left to subclasses.
        /// </summary>
        public BaseStoryItem(StageDataPackage StageData)
        {
            this.StageData = StageData;
        }

    }


   

    
}
