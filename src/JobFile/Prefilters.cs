/*
 * Defines the prefilters a job applies to its input. Each is a Prefilter subclass that belongs to
 * a Top owner and converts to and from a Prefilter XML node. The base class keeps the Enabled
 * flag, reports changes to the owner, writes nothing for a disabled filter, and reads Enabled
 * before a subclass reads its own attributes. Every subclass runs ConsistencyCheck before writing,
 * and most also run it after reading, to clamp or normalize values. Several skip output when
 * lannera.Program.BrokenJobfileMode is set, and the cropping filter also fits its rectangle to the
 * input's video size once that size is known.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace JobFile
{
    public class Prefilter
    {
        /// <summary>
        /// Must not be null, since SetAsChanged calls through it without a check.
        /// </summary>
        private Top Owner;

        /// <summary>
        /// If true, this prefilter should be enabled
        /// </summary>
        public bool _Enabled = false;
        /// <summary>
        /// The owner is notified only when the value actually changes. Assigning _Enabled directly
        /// changes the state without any notification.
        /// </summary>
        public bool Enabled { get { return _Enabled; } set { bool changed = (value != _Enabled); _Enabled = value; if (changed) { SetAsChanged(); } } }

        /// <summary>
        /// An index used to store prefilters in the jobfile in the same order as they are in the product UI
        /// </summary>
        public int JobFileOrder = -1;

        public Prefilter(Top owner)
        {
            Owner = owner;
        }

        public void SetAsChanged()
        {
            Owner.SetAsChanged();
        }

        /// <summary>
        /// Serializes one prefilter and returns the node for it
        /// </summary>
        public virtual XmlNode SerializeToTree(XmlNode prefiltersNode, Top.SerializeFormat format)
        {
            // Every subclass checks for this null and then returns null itself, so it skips its
            // own attributes.
            if (!Enabled)
            {
                // These XML nodes serialized in this section represent prefilters
                // These blocks (prefilters, prefilter) are optional and should NOT
                // be serialized if none of the prefilters are being used
                return null;
            }
                  
            XmlNode prefilterNode = prefiltersNode.CreateNode("Prefilter");
            // Enabled is always true when this line is reached.
            prefilterNode.SetAttributeBool("", "Enabled", Enabled);
            return prefilterNode;
        }

        public virtual bool DeserializeFromTree(XmlNode prefilterNode)
        {
            // True is passed as the fallback, so a node without an Enabled attribute loads as
            // enabled, and the setter may mark the owner changed.
            Enabled = prefilterNode.GetAttributeBool("", "Enabled", true);
            return true;
        }

        /// <summary>
        /// The base has no rules; subclasses override this to clamp or normalize their own values.
        /// </summary>
        public virtual void ConsistencyCheck()
        {
        }
    }

    /// <summary>
    /// A class to control the VideoCropPrefilter
    /// </summary>
    public class InputCroppingPrefilter
        : Prefilter
    {
        public const int MIN_WIDTH = 32;
        public const int MIN_HEIGHT = 32;

        /// <summary>
        /// Left and Top are the crop origin and Width and Height its size. Right and Bottom are the
        /// margins left on the source, and they only match the rectangle after
        /// ToInputResolutionConstraints has computed them.
        /// </summary>
        public int Left = MIN_WIDTH;
        public int Top = MIN_HEIGHT;

        public int Width;
        public int Height;

        public int Right = MIN_WIDTH;
        public int Bottom = MIN_HEIGHT;

        //stored calculated values
        public bool InputResolutionKnown;
        /// <summary>
        /// Set only by DeserializeFromTree, this lets ToInputResolutionConstraints adjust the
        /// rectangle. InputResolutionKnown makes SerializeToTree derive the size from the margins.
        /// </summary>
        public bool InputResolutionLoadedFromFile;
        public int SourceWidth;
        public int SourceHeight;

        public InputCroppingPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 0;
        }

        /// <summary>
        /// Clamps without knowing the source: Left and Top to at least 0, and Width and Height to
        /// between 32 and 10000, so a width of 0 read from a file becomes 32. Right and Bottom are
        /// left alone.
        /// </summary>
        public override void ConsistencyCheck()
        {
            if (Left < 0)
            {
                Left = 0;
            }
            if (Top < 0)
            {
                Top = 0;
            }
            if (Width < MIN_WIDTH)
            {
                Width = MIN_WIDTH;
            }
            if (Height < MIN_HEIGHT)
            {
                Height = MIN_HEIGHT;
            }

            //temporary fix until credit card entry is resolved:
            if (Width > 10000)
            {
                Width = 10000;
            }
            if (Height > 10000)
            {
                Height = 10000;
            }
        }

        /// <summary>
        /// calculates consistency between cropping parameters and the current input
        /// </summary>
        /// <param name="props"></param>
        public void ToInputResolutionConstraints(lannera.EncoderControl.InputProperties props)
        {
            // The source size and InputResolutionKnown are stored even when the early return below
            // is taken.
            SourceWidth = props.VideoWidth;
            SourceHeight = props.VideoHeight;
            InputResolutionKnown = true;
            // Without a loaded rectangle, Left, Top, Right and Bottom keep their current values.
            if (!InputResolutionLoadedFromFile)
            {
                //this is an empty prefilter constructed by the properties dialog box, copied from an empty prefilter: do nothing
                return;
            }

            // The steps below run in order. They reset an origin that leaves less than 32 pixels,
            // shrink the size to what remains, grow a size below 32 back by moving the origin, and
            // clamp the origin at 0. For a source 640 wide with Left 600 and Width 100, Left
            // stays, Width becomes 40 and Right becomes 640 - 40 - 600 = 0.
            if (Left < 0 || Left + MIN_WIDTH > SourceWidth)
            {
                Left = 0;
            }
            if (Top < 0 || Top + MIN_HEIGHT > SourceHeight)
            {
                Top = 0;
            }
            if (Left + Width > SourceWidth)
            {
                Width = SourceWidth - Left;
            }
            if (Top + Height > SourceHeight)
            {
                Height = SourceHeight - Top;
            }
            if (Width < MIN_WIDTH)
            {
                // Moving the origin back by the shortfall keeps the far edge in place while the
                // size returns to the minimum. An origin pushed below 0 is clamped just after.
                Left -= MIN_WIDTH - Width;
                Width = MIN_WIDTH;
            }
            if (Height < MIN_HEIGHT)
            {
                Top -= MIN_HEIGHT - Height;
                Height = MIN_HEIGHT;
            }
            if (Left < 0)
            {
                Left = 0;
            }
            if (Top < 0)
            {
                Top = 0;
            }

            // The margins are computed last, so Left + Width + Right equals SourceWidth, and the
            // same holds vertically.
            Right = SourceWidth - Width - Left;
            Bottom = SourceHeight - Height - Top;
        }

        public void ApplyCroppingPrefilterChange()
        {            
            // Right and Bottom match Width and Height only after ToInputResolutionConstraints has
            // run.
            lannera.EncoderControl.ApplyCroppingPrefilterChange(Enabled, Left, Top, Right, Bottom);
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            // Missing position attributes read as 0, and the ConsistencyCheck below then raises a
            // Width or Height of 0 to 32.
            Left = prefilterNode.GetAttributeInt("", "Left", 0);
            Top = prefilterNode.GetAttributeInt("", "Top", 0);
            Width = prefilterNode.GetAttributeInt("", "Width", 0);
            Height = prefilterNode.GetAttributeInt("", "Height", 0);

            //brand new, don't know anything about it
            InputResolutionKnown = false;
            // Marks the rectangle as loaded, which lets ToInputResolutionConstraints adjust it.
            // The margins stay at zero until that call computes them.
            InputResolutionLoadedFromFile = true;

            Right = 0;
            Bottom = 0;

            ConsistencyCheck();

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoInputCroppingPrefilter");
           
            // With no source size, the stored rectangle is written unchanged.
            if (!InputResolutionKnown)
            {
                //we have no idea about the input
                //if we're in JobFile mode all these numbers should be in jobfile mode            
                prefilterNode.SetAttributeInt("", "Left", Left);
                prefilterNode.SetAttributeInt("", "Top", Top);
                prefilterNode.SetAttributeInt("", "Width", Width);
                prefilterNode.SetAttributeInt("", "Height", Height);
            }
            else
            {
                //we know about the input
                //always output in input syntax
                prefilterNode.SetAttributeInt("", "Left", Left);
                prefilterNode.SetAttributeInt("", "Top", Top);
                // With a known source, the size is rebuilt from the margins, so changes to Right
                // or Bottom are what gets saved. For a 640 source with Left 600 and Right 0, Width
                // is written as 40.
                prefilterNode.SetAttributeInt("", "Width", SourceWidth - Left - Right);
                prefilterNode.SetAttributeInt("", "Height", SourceHeight - Top - Bottom);
            }

            return prefilterNode;
        }
    }

    /// <summary>
    /// A class to control the VideoDeinterlacePrefilter
    /// </summary>
    public class DeinterlacePrefilter
        : Prefilter
    {
        /// <summary>
        /// These flags are set through properties that, unlike Enabled, never call SetAsChanged.
        /// </summary>
        public bool _Manual=false;
        public bool _Deinterlace = false;
        public bool _InverseTelecine = false;

        public bool Manual { get { return _Manual; } set { _Manual = value; } }
        public bool Deinterlace { get { return _Deinterlace; } set { _Deinterlace = value; } }
        public bool InverseTelecine { get { return _InverseTelecine; } set { _InverseTelecine = value; } }

        public DeinterlacePrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 1;
        }

        /// <summary>
        /// Outside manual mode both choices are cleared, so only a manual setting carries
        /// Deinterlace or InverseTelecine.
        /// </summary>
        public override void ConsistencyCheck()
        {
            if (!Manual)
            {
                Deinterlace = false;
                InverseTelecine = false;
            }        
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
	        {
                return false;
            }
            
            Manual = prefilterNode.GetAttributeBool("", "Manual", false);            
            Deinterlace = prefilterNode.GetAttributeBool("", "Deinterlace", false);
            InverseTelecine = prefilterNode.GetAttributeBool("", "InverseTelecine", false);
            ConsistencyCheck();

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoDeinterlacePrefilter");

                        
            prefilterNode.SetAttributeBool("", "Manual", Manual);
            // Manual is always written. The two choices are written only in manual mode, because
            // ConsistencyCheck has cleared them otherwise.
            if (Manual)
            {
                prefilterNode.SetAttributeBool("", "Deinterlace", Deinterlace);
                prefilterNode.SetAttributeBool("","InverseTelecine",InverseTelecine);
            }                       

            return prefilterNode;
        }
    }
    
    /// <summary>
    /// A class to control the VideoNoiseReductionPrefilter
    /// </summary>
    public class VideoNoiseReductionPrefilter
        : Prefilter
    {
        /// <summary>
        /// The field starts as low, but a node with no Level attribute reads as high.
        /// </summary>
        public string _Level = "low";
        public string Level { get { return _Level; } set { _Level = value; } }


        public VideoNoiseReductionPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 2;
        }

        public override void ConsistencyCheck()
        {
            // Ignores case, and any value other than low or high becomes high: Medium is lowered
            // to medium and then replaced by high.
            Level = Level.ToLowerInvariant();
            if (Level != "low" && Level != "high")
            {
                Level = "high";
            }
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            Level = prefilterNode.GetAttributeString("", "Level", "high");
            ConsistencyCheck();

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            // In BrokenJobfileMode no node is written even when the filter is enabled, though
            // Level has already been normalized.
            if (lannera.Program.BrokenJobfileMode)
            {
                //until video2frame is restored
                return null;
            }

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoNoiseReductionPrefilter");
            
            prefilterNode.SetAttributeString("", "Level", Level);

            return prefilterNode;
        }
    }    

    /// <summary>
    /// A class to control the VideoResizePrefilter
    /// </summary>
    public class VideoResizePrefilter
        : Prefilter
    {
        /// <summary>
        /// A size of 0 is kept as 0 by ConsistencyCheck; any other size is held between 32 and
        /// 2048.
        /// </summary>
        public int _Width = 0;
        public int _Height = 0;
        public string _Quality = "high";
        public bool _MaintainAspectRatio = false;

        public int Width {get {return _Width;} set {_Width=value;}}
        public int Height {get {return _Height;} set {_Height=value;}}
        public string Quality {get {return _Quality;} set {_Quality=value;}}
        public bool MaintainAspectRatio {get {return _MaintainAspectRatio;} set {_MaintainAspectRatio=value;}}


        public VideoResizePrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 3;
            // Runs the same normalization as loading and saving; with these initial values nothing
            // changes.
            ConsistencyCheck();
        }

        public override void ConsistencyCheck()
        {
            // Quality is lowered, and anything other than high or fast becomes high, so the High
            // fallback used when reading ends up as high. A Width of 20 becomes 32 and 4000
            // becomes 2048, and Height follows the same rules.
            Quality = Quality.ToLowerInvariant();
            if (Quality != "high" && Quality != "fast")
            {
                Quality = "high";
            }
            if (Width != 0 && Width < 32)
            {
                Width = 32;
            }
            //temporary fix until the credit card entry page is resolved
            if (Width > 2048)
            {
                Width = 2048;
            }
            if (Height != 0 && Height < 32)
            {
                Height = 32;
            }
            //temporary fix until the credit card entry page is resolved
            if (Height > 2048)
            {
                Height = 2048;
            }
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            // Missing sizes read as 32, not the 0 the fields start with.
            Width = prefilterNode.GetAttributeInt("", "VideoResizeWidth", 32);
            Height = prefilterNode.GetAttributeInt("", "VideoResizeHeight", 32);
            Quality = prefilterNode.GetAttributeString("", "VideoResizeQuality", "High");

            ConsistencyCheck();

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoResizePrefilter");
           
            prefilterNode.SetAttributeInt("", "VideoResizeWidth", Width);
            prefilterNode.SetAttributeInt("", "VideoResizeHeight", Height);
            prefilterNode.SetAttributeString("", "VideoResizeQuality", Quality);

            return prefilterNode;
        }
    }

    /// <summary>
    /// A class to control the VideoBlackLevelPrefilter
    /// </summary>
    public class BlackLevelPrefilter
        : Prefilter
    {
        /// <summary>
        /// Has no settings of its own, so its node carries only the type and Enabled.
        /// </summary>
        public BlackLevelPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 4;
        }

        public override void ConsistencyCheck()
        {
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            // In BrokenJobfileMode a loaded filter is switched off through the property, which
            // marks the owner changed if it was enabled. SerializeToTree also skips it in that
            // mode.
            if (lannera.Program.BrokenJobfileMode)
            {
                Enabled = false;
            }
            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            if (lannera.Program.BrokenJobfileMode)
            {
                //until color error is resolved.
                return null;
            }

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoBlackLevelPrefilter");
            
            return prefilterNode;
        }
    }

    /// <summary>
    /// A class to control the AudioGainPrefilter
    /// </summary>
    public class AudioGainPrefilter
        : Prefilter
    {
        public double _Gain = 0;
        public bool _Muted = false;

        /// <summary>
        /// Like Enabled, these setters mark the owner changed only when the value differs.
        /// </summary>
        public double Gain { get { return _Gain; } set { bool changed = (_Gain != value);  _Gain = value; if (changed) { SetAsChanged(); } } }
        public bool Muted { get { return _Muted; } set { bool changed = (_Muted != value);  _Muted = value; if (changed) { SetAsChanged(); } } }

        public AudioGainPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 5;
        }

        /// <summary>
        /// Keeps Gain between -12 and 12 and leaves Muted untouched.
        /// </summary>
        public override void ConsistencyCheck()
        {
            if (Gain < -12.0) { Gain = -12.0; } // clamp to match UI
            if (Gain > 12.0) { Gain = 12.0; } // clamp to match UI
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            // Mute is detected before clamping. A Gain below -12, such as the -60 that
            // SerializeToTree writes for a muted filter, sets Muted, and ConsistencyCheck then
            // raises Gain to -12.
            Gain = prefilterNode.GetAttributeFloat("", "Gain", 0);
            Muted = false;
            if (Gain<-12.0)
            {
                Muted = true;
            }

            ConsistencyCheck();

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "AudioGainPrefilter");
            
            // A muted filter writes -60 instead of its Gain. After reloading, Muted is true again
            // and Gain is -12.
            if (Muted)
            {
                prefilterNode.SetAttributeFloat("", "Gain", -60);
            }
            else
            {
                prefilterNode.SetAttributeFloat("", "Gain", Gain);
            }

            return prefilterNode;
        }
    }

    /// <summary>
    /// A class to control the AudioDelayCompPrefilter
    /// </summary>
    public class AudioDelayCompPrefilter
        : Prefilter
    {
        public double _Delay = 0;
        public double _Advance = 0;

        /// <summary>
        /// Both setters notify the owner on change, so the netting in ConsistencyCheck also marks
        /// the job changed.
        /// </summary>
        public double Delay { get { return _Delay; } set { bool changed = (_Delay != value); _Delay = value; if (changed) { SetAsChanged(); } } }
        public double Advance { get { return _Advance; } set { bool changed = (_Advance != value); _Advance = value; if (changed) { SetAsChanged(); } } }

        public AudioDelayCompPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 6;
        }

        public override void ConsistencyCheck()
        {
            // Subtracts the smaller value from the larger and zeroes the smaller. Delay 0.5 with
            // Advance 0.2 gives Delay 0.3 and Advance 0, and the second branch then does not
            // apply.
            if (Delay > Advance)
            {
                Delay -= Advance;
                Advance = 0;
            }
            if (Advance > Delay)
            {
                Advance -= Delay;
                Delay = 0;
            }
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            Delay = prefilterNode.GetAttributeDuration("", "Delay",0);
            Advance = prefilterNode.GetAttributeDuration("", "Advance",0);

            // Handled like the black level filter: disabled on load and skipped on save in
            // BrokenJobfileMode.
            if (lannera.Program.BrokenJobfileMode)
            {
                Enabled = false;
            }

            ConsistencyCheck();
            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            if (lannera.Program.BrokenJobfileMode)
            {
                //until sync isssue is resolved
                return null;
            }

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "AudioDelayCompPrefilter");
            // Only positive values are written, so after netting only the remaining direction
            // appears.
            if (Delay > 0)
            {
                prefilterNode.SetAttributeDuration("", "Delay", Delay);
            }
            if (Advance > 0)
            {
                prefilterNode.SetAttributeDuration("", "Advance", Advance);
            }

            return prefilterNode;
        }
    }

    /// <summary>
    /// A class to control the LogoOverlayPrefilter
    /// </summary>
    public class VideoLogoOverlayPrefilter
        : Prefilter
    {
        /// <summary>
        /// By default the scale is 25, and X and Y are -5 as percentages, which are written out as
        /// -5%.
        /// </summary>
        public const double DEFAULT_SCALE = 25;
        public const string DEFAULT_X = "-5";
        public const string DEFAULT_Y = "-5";
        public const int DEFAULT_VISIBILITY = 100;
        public enum CoordinateTypeEnum {PIXELS, PERCENT, CENTERED}

        /// <summary>
        /// When false, the logo is shown at full size and a Scale of 100 is written, whatever the
        /// Scale field holds.
        /// </summary>
        public bool ScaleEnabled = true;
        public double Scale = DEFAULT_SCALE;

        public CoordinateTypeEnum XCoordinateType = CoordinateTypeEnum.PERCENT;
        /// <summary>
        /// X and Y are kept as text without the % sign. The matching coordinate type says how each
        /// one is read.
        /// </summary>
        public string X = DEFAULT_X;

        public CoordinateTypeEnum YCoordinateType = CoordinateTypeEnum.PERCENT;
        public string Y = DEFAULT_Y;
        
        public bool EnableAlphaChannelTransparency = true;
        public double Visibility = DEFAULT_VISIBILITY;
        public string Filename = "";
        
        public VideoLogoOverlayPrefilter(Top owner)
            : base(owner)
        {
            JobFileOrder = 10;
        }

        /// <summary>
        /// Clamps Scale and Visibility to 0 through 100 and cuts Filename to its first 4096
        /// characters. X and Y are not checked.
        /// </summary>
        public override void ConsistencyCheck()
        {
            if (Scale < 0d) { Scale = 0d; };
            if (Scale > 100d) { Scale = 100d; };
            
            if (Visibility < 0d) {Visibility = 0d;}
            if (Visibility > 100d) {Visibility = 100d;}
            
            if (Filename.Length > 4096) {Filename = Filename.Substring(0,4096);}
        }

        public override bool DeserializeFromTree(XmlNode prefilterNode)
        {
            if (!base.DeserializeFromTree(prefilterNode))
            {
                return false;
            }

            Scale = prefilterNode.GetAttributeFloat("", "Scale", DEFAULT_SCALE);
            // A Scale of 99.9 or more counts as full size and disables scaling; the Scale value
            // itself is kept.
            if (Scale >= 99.9)
            {
               ScaleEnabled = false;   
            }
            else
            {
                ScaleEnabled = true;
            }
            
            // X is parsed three ways. Centered in any letter case gives CENTERED with X set to 0.
            // A trailing % gives PERCENT with the % signs removed, so -5% becomes -5. Any other
            // text, including the -1 used when the attribute is missing, is taken as pixels.
            string xString = prefilterNode.GetAttributeString("", "X", "-1");
            if (xString.ToLowerInvariant() == "centered")
            {
                XCoordinateType = CoordinateTypeEnum.CENTERED;
                this.X = "0";
            }
            else 
            {
                if (xString.EndsWith("%"))
	            {
                    XCoordinateType = CoordinateTypeEnum.PERCENT;
                    xString = xString.Replace("%","");
	            }
                else
                {
                    XCoordinateType = CoordinateTypeEnum.PIXELS;
                }
                this.X = xString;
            }

            // Parsed by the same rules as X; a missing attribute gives -0 in pixels.
            string yString = prefilterNode.GetAttributeString("", "Y", "-0");
            if (yString.ToLowerInvariant() == "centered")
            {
                YCoordinateType = CoordinateTypeEnum.CENTERED;
                this.Y = "0";
            }
            else
            {
                if (yString.EndsWith("%"))
	            {
                    YCoordinateType = CoordinateTypeEnum.PERCENT;
                    yString = yString.Replace("%","");
	            }
                else
                {
                    YCoordinateType = CoordinateTypeEnum.PIXELS;
                }
                this.Y = yString;
            }

            EnableAlphaChannelTransparency = prefilterNode.GetAttributeBool("", "EnableAlphaChannelTransparency", true);
            Visibility = prefilterNode.GetAttributeFloat("", "Visibility", DEFAULT_VISIBILITY);
            Filename = prefilterNode.GetAttributeString("", "Filename", "");

            ConsistencyCheck();
            return true;
        }

        /// <summary>
        /// Returns a string with the X represented in JobFile syntax
        /// </summary>
        /// <returns></returns>
        public string XCoordinateInJobFileSyntax()
        {
            string result;
            // Rebuilds the text that DeserializeFromTree parses: PIXELS gives X unchanged, PERCENT
            // adds %, and CENTERED or any other type gives Centered, which parsing accepts in any
            // case.
            switch (this.XCoordinateType)
            {
                case CoordinateTypeEnum.PIXELS:
                    result = X.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case CoordinateTypeEnum.PERCENT:
                    result = X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%";
                    break;
                case CoordinateTypeEnum.CENTERED:
                    result = "Centered";
                    break;
                default:
                    result = "Centered";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns a string with the Y represented in JobFile syntax
        /// </summary>
        /// <returns></returns>
        public string YCoordinateInJobFileSyntax()
        {
            string result;
            // Mirrors XCoordinateInJobFileSyntax for Y.
            switch (this.YCoordinateType)
            {
                case CoordinateTypeEnum.PIXELS:
                    result = Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case CoordinateTypeEnum.PERCENT:
                    result = Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%";
                    break;
                case CoordinateTypeEnum.CENTERED:
                    result = "Centered";
                    break;
                default:
                    result = "Centered";
                    break;
            }
            return result;
        }

        public override XmlNode SerializeToTree(XmlNode parent, Top.SerializeFormat format)
        {
            ConsistencyCheck();

            // No node is written in this mode. Unlike the black level and delay filters, this
            // filter is not disabled when loaded.
            if (lannera.Program.BrokenJobfileMode)
            {
                //until alpha channel support is restored
                return null;
            }

            XmlNode prefilterNode = base.SerializeToTree(parent, format);
            if (prefilterNode == null)
            {
                return null;
            }

            prefilterNode.SetAttributeString("", "xsi:type", "VideoLogoOverlayPrefilter");
            if (!ScaleEnabled)
            {
                prefilterNode.SetAttributeFloat("", "Scale", 100.0);
            }
            else
            {
                prefilterNode.SetAttributeFloat("", "Scale", Scale);
            }
            prefilterNode.SetAttributeString("", "X", this.XCoordinateInJobFileSyntax());
            prefilterNode.SetAttributeString("", "Y", this.YCoordinateInJobFileSyntax());
            prefilterNode.SetAttributeBool("", "EnableAlphaChannelTransparency", EnableAlphaChannelTransparency);
            prefilterNode.SetAttributeFloat("", "Visibility", Visibility);

            // The real Filename is written in FILE format or whenever one is set. An empty name in
            // any other format is replaced by the fixed token string below.
            if (format == Top.SerializeFormat.FILE || (Filename != ""))
            {
                prefilterNode.SetAttributeString("", "Filename", Filename);
            }
            else
            {
                prefilterNode.SetAttributeString("", "Filename", "#HELIX_LOGO#");
            }
            return prefilterNode;
        }
    }
}
