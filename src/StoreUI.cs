/*
 * Runs an in-game store panel as one static screen. Init lays out every rectangle from the frame
 * it is given, and Enable picks or rebuilds the active store and its controls. Update fades the
 * panel in or out and passes mouse state to the buttons, and Draw paints everything scaled by one
 * shared visibility value. Button presses come back through BuyItem, Purchase and ChangeUpgrade,
 * which change Balance or the store and then refresh labels, button states and the stat bar. Load
 * must run before Init, Enable before the first Update or Draw, and StoreCloseEvent starts the
 * fade out that the next Enable reverses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PELVENOR;

namespace PELVENOR
{
    /// <summary>
    /// All state is static, so only one store panel exists at a time, and each rebuild in Enable
    /// overwrites the previous store's controls.
    /// </summary>
    public static class StoreUI
    {
      //Variablendefinitionen---------------
        private static SpriteBatch spriteBatch;
        /// <summary>
        /// Current and maximum stat value of the active store, cached by Enable, Reload and
        /// Purchase; the filled bar width is RecBarMax.Width * cur / max.
        /// </summary>
        private static double StatValuecur;
        private static double StatValuemax;
        /// <summary>
        /// Stat value before the last Purchase; together with StatValuecur it bounds the
        /// highlighted strip RecBarBefore.
        /// </summary>
        private static double StatValuebefore;
        /// <summary>
        /// Opacity of that highlight, set to 1 by Purchase and lowered by UpdateAnimationBar until
        /// it drops below 0.
        /// </summary>
        private static float barvisib = 0;
        /// <summary>
        /// Update and Draw only advance and paint the highlight while this is set.
        /// </summary>
        private static bool animationactive = false;
        /// <summary>
        /// Player money. BuyItem subtracts prices, Purchase replaces it with the store's Transact
        /// result, and Update redraws the label whenever it changes.
        /// </summary>
        public static int Balance = 2000;
        /// <summary>
        /// True before the first Enable and after StoreCloseEvent; it makes a repeated close call
        /// do nothing.
        /// </summary>
        private static bool disabled = true;
        /// <summary>
        /// False while the panel fades out; Update then lets only the base button react to the
        /// mouse.
        /// </summary>
        public static bool dissolvecomplete = true;
        /// <summary>
        /// False while the panel fades in; Update runs Buildup until visibility reaches 1.
        /// </summary>
        private static bool buildupcomplete = false;
        /// <summary>
        /// Shared opacity from 0 to 1; Draw multiplies every texture and element by it.
        /// </summary>
        private static float visibility = 0f;
        /// <summary>
        /// One entry per item row, with index i matching types[i]; EnableItemArea replaces all six
        /// row lists together so their counts stay equal.
        /// </summary>
        private static List<Rectangle> RecButtonBuy = new List<Rectangle>();
        private static List<Rectangle> RecItemIcon = new List<Rectangle>();
        private static List<Rectangle> RecItemInfo = new List<Rectangle>();
        private static List<Text_Element> GEItemInfo = new List<Text_Element>();
        private static List<Texture2D> IconTextures = new List<Texture2D>();
        /// <summary>
        /// Gap in pixels between rows and between a row's button, icon and text.
        /// </summary>
        private static readonly int distance = 4;
        /// <summary>
        /// Number of item rows the sales area is divided into.
        /// </summary>
        private static readonly int slots = 3;
        private static List<Button> ButtonBuy = new List<Button>();
        /// <summary>
        /// Balance last written to the balance label; it starts at 100 against a Balance of 2000,
        /// so the first Update writes the label.
        /// </summary>
        private static int balancedebug = 100;
        /// <summary>
        /// Fractions of the sales area height for the upgrade name and for the arrow row; the
        /// description field gets the remaining half.
        /// </summary>
        private static readonly double heightUpgradeTitle = 0.3;
        private static readonly double heightSelectfield = 0.2;
        /// <summary>
        /// Width fraction of each arrow button; the stats text between them gets 1 - 2 * 0.1 = 0.8
        /// of the width.
        /// </summary>
        private static readonly double buttonwidth = 0.1;
        /// <summary>
        /// Vehicle part shown in the gadget store; the arrows cycle it, wrapping between Tank and
        /// Driller.
        /// </summary>
        private static Upgrades.VehiclePart toupgrade = Upgrades.VehiclePart.Tank;
      
      //String Setup,Texturen, GraphicElements-----


        private static Rectangle RecStoreField;
        private static Rectangle RecTitle;
        private static Rectangle RecIcon;
        private static Rectangle RecAnimationFrame;
        private static Rectangle RecBar;
        private static Rectangle RecBarMax;
        private static Rectangle RecBarCur;
        private static Rectangle RecBarBefore;
        private static Rectangle RecStat;
        private static Rectangle RecBaseButton;
        private static Rectangle RecSalesArea;
        private static Rectangle RecTitleProductArea;




        private static Texture2D TextureButtonBase;
        private static Texture2D TextureButtonHover;
        private static Texture2D TextureButtonClick;



        private static Color ColorTextBase;
        private static Color ColorTextHover;
        private static Color ColorTextClick;
        private static Color ColorBkg;



        /// <summary>
        /// Store whose goods are shown; it stays null until Enable creates it, and Draw throws
        /// while it is null.
        /// </summary>
        private static StoreFunctionElement ActiveStore;

        private static Graphic_Element GEIcon;
        private static Graphic_Element GETitle;
        private static Text_Element GEAnimationsFrame;
        private static Graphic_Element GEStat;
        /// <summary>
        /// Text block for the mineral store's description; only built and drawn for that store
        /// type.
        /// </summary>
        private static Text_Element TERohstoffListe;


        private static Texture2D TextureBarMax;
        private static Texture2D TextureBarDif;
        private static Button ButtonBase;
        private static Texture2D TextureBarBkg;
        private static Texture2D TextureAnimationFrameBkg;
        private static Texture2D TextureStatBkg;
        private static Texture2D TextureTitleBkg;
        private static Texture2D TextureSaleAreaBkg;


        /// <summary>
        /// Background image of the balance label, supplied by Load.
        /// </summary>
        private static Texture2D PurchaseIcon;


        /// <summary>
        /// Sizes, not positions: a whole item row, its buy button, its icon and its info text,
        /// computed by InitItemArea.
        /// </summary>
        private static Point PtSalesUnit;
        private static Point PtSalesButton;
        private static Point PtSalesIcon;
        private static Point PtInfoText;


        /// <summary>
        /// Items of the current store in row order; a buy button's id indexes this array.
        /// </summary>
        private static Consumables.Consumable[] types;


        /// <summary>
        /// Upgrade area layout: name on top, description below it, then left arrow, stats text and
        /// right arrow across the bottom row.
        /// </summary>
        private static Rectangle RecUpgradeName;
        private static Rectangle RecInfofield;
        private static Rectangle RecBtnLeftUpgrade;
        private static Rectangle RecBtnRightUpgrade;
        private static Rectangle RecInfoStats;

        private static Text_Element GEInfoStats;
        private static Text_Element GEInfofield;
        private static Text_Element GEUpgradeName;

        /// <summary>
        /// Arrow buttons with ids 0 and 1, both calling ChangeUpgrade.
        /// </summary>
        private static Button ButtonLeft;
        private static Button ButtonRight;



        /// <summary>
        /// Must be called before Init, which hands PurchaseIcon to the balance label.
        /// </summary>
        public static void Load(Texture2D purchaseIcon)
        {
            PurchaseIcon = purchaseIcon;
        }



      //Initialisierung-------------------------
        public static void Init(Rectangle StoreFrameTotalSize)
        {
            ColorBkg = new Color(200,200,200);
            // The panel paints its own textures with this batch, and each drawing step begins and
            // ends it.
            spriteBatch = new SpriteBatch(Game1.graphics.GraphicsDevice);

            // The store fills 95% of the frame in each direction and is centred in it.
            Vector2 storerelSize=new Vector2(0.95f,0.95f);

            // The offset is half the 5% margin. Example: a 1000 x 800 frame at 0,0 gives X 25, Y
            // 20, width 950, height 760.
            RecStoreField = new Rectangle((int)(StoreFrameTotalSize.X+StoreFrameTotalSize.Width*((1-storerelSize.X)/2.0f)),(int)(StoreFrameTotalSize.Y+StoreFrameTotalSize.Height*((1-storerelSize.Y)/2.0f)),(int)(StoreFrameTotalSize.Width*storerelSize.X),(int)(StoreFrameTotalSize.Height*storerelSize.Y));

           // Padding and the Rel values are fractions of the store field's height or width.
           double Padding=0.01;

           double RelTitleHeight=0.2;
           double RelBarHeight=0.05;
           double RelStatHeight=0.15;
           // The remaining height goes to the balance frame: 1 - 0.2 - 0.05 - 0.15 = 0.6.
           double RelAnimationsFrameHeight=1-RelTitleHeight-RelBarHeight-RelStatHeight;
           double RelColPadding=0.0075;


           // Share of the bar's height used as an inner margin around the fill area.
           double RelBarFillTitle=0.3;
            

           // With a field height of 760, the title row is 152 pixels high.
           int TitleHeight=(int)(RecStoreField.Height*RelTitleHeight);

           // The icon is a TitleHeight square at the right end of the title row, and the title
           // takes the width to its left.
           RecTitle=new Rectangle(RecStoreField.X,RecStoreField.Y,RecStoreField.Width-TitleHeight,TitleHeight);
           RecIcon=new Rectangle(RecStoreField.X+RecStoreField.Width-TitleHeight,RecStoreField.Y,TitleHeight,TitleHeight);

           // The balance frame fills the left column below the title, about half the field wide,
           // with padding above and below. With 950 x 760: width (int)(475 - 0.00375) = 474,
           // height (int)(456 - 15.2) = 440.
           RecAnimationFrame=new Rectangle(RecStoreField.X,(int)(RecTitle.Bottom+RecStoreField.Height*Padding),(int)(RecStoreField.Width/2-RelColPadding/2.0f),(int)(RecStoreField.Height*RelAnimationsFrameHeight-2*RecStoreField.Height*Padding));

           // The bar row sits under the balance frame; its height is 5% of the field less one
           // padding, e.g. (int)(38 - 7.6) = 30.
           RecBar=new Rectangle(RecStoreField.X,(int)(RecAnimationFrame.Bottom+RecStoreField.Height*Padding),(int)(RecStoreField.Width/2-RelColPadding/2.0f),(int)(RecStoreField.Height*RelBarHeight-RecStoreField.Height*Padding));
           // BarFill = (int)(30 * 0.3) = 9, so RecBarMax is inset 4 pixels at left and top and is
           // 9 pixels narrower and shorter than the bar.
           int BarFill=(int)(RecBar.Height*RelBarFillTitle);
           RecBarMax=new Rectangle(RecStoreField.X+BarFill/2,RecBar.Y+BarFill/2,RecBar.Width-BarFill,RecBar.Height-BarFill);
           
           // DimGray for the filled part and DarkGray for the strip that changed on the last
           // purchase.
           TextureBarMax=Basic_Elements.CreateRectangle(new Vector2(RecBarMax.Width,RecBarMax.Height),Color.DimGray);
           TextureBarDif=Basic_Elements.CreateRectangle(new Vector2(RecBarMax.Width,RecBarMax.Height),Color.DarkGray);


           // The stat label takes roughly the left third of the field in the row under the bar.
           RecStat=new Rectangle(RecStoreField.X,(int)(RecBar.Bottom+RecStoreField.Height*Padding),(int)(2*RecStoreField.Width/6-RelColPadding*RecStoreField.Width/2.0f),(int)(RecStoreField.Height*RelStatHeight));

           //-----BasisButtonRect

           //-----SalesArea TitleProducts


           RecBaseButton=new Rectangle(RecStoreField.X+RecStat.Width,(int)(RecBar.Bottom+RecStoreField.Height*Padding),RecBar.Right-RecStat.Right,(int)(RecStoreField.Height*RelStatHeight));

           // The sales area forms the right column, one column gap right of the balance frame; it
           // runs from the frame's top down to the bottom of the stat and base button row.
           RecSalesArea=new Rectangle((int)(RecAnimationFrame.Right+RelColPadding*RecStoreField.Width),RecAnimationFrame.Y,(int)(RecAnimationFrame.Width-RelColPadding*RecStoreField.Width),RecBaseButton.Bottom-RecAnimationFrame.Top);

           // Background textures in ColorBkg; SpriteBatch.Draw stretches each texture to its
           // destination rectangle, so they are drawn at the size of their rectangles.
           TextureBarBkg=Basic_Elements.CreateRectangle(new Vector2(RecBar.X,RecBar.Y),ColorBkg);
           TextureAnimationFrameBkg=Basic_Elements.CreateRectangle(new Vector2(RecAnimationFrame.X,RecAnimationFrame.Y),ColorBkg);
                      
            // The label text is built from Balance at this moment; Update rewrites it whenever
            // Balance changes.
            GEAnimationsFrame = new Text_Element(RecAnimationFrame,Balance+"$",Color.Black,PurchaseIcon,Gamesettings.StoreFont,0,true,true,true);

           TextureStatBkg=Basic_Elements.CreateRectangle(new Vector2(RecStat.X,RecStat.Y),ColorBkg);
           TextureTitleBkg=Basic_Elements.CreateRectangle(new Vector2(RecTitle.X+RecIcon.X,RecTitle.Y+RecIcon.Y),ColorBkg);
           TextureSaleAreaBkg=Basic_Elements.CreateRectangle(new Vector2(RecSalesArea.X,RecSalesArea.Y),ColorBkg);

           // Normal, hover and pressed textures are used by every button here; TextureButtonBase
           // also backs the item and upgrade texts.
           TextureButtonBase=Basic_Elements.CreateRectangle(new Vector2(RecBaseButton.X,RecBaseButton.Y),Color.White);
           ColorTextBase=Color.Black;

           TextureButtonHover=Basic_Elements.CreateRectangle(new Vector2(RecBaseButton.X,RecBaseButton.Y),Color.DimGray);
           ColorTextHover=Color.Black;

           TextureButtonClick=Basic_Elements.CreateRectangle(new Vector2(RecBaseButton.X,RecBaseButton.Y),Color.Black);
           ColorTextClick=Color.White;



            // Both areas are laid out once here; Enable only fills the one the chosen store needs.
            InitItemArea();
            InitUpgradeArea();

        }

        private static void InitItemArea()
        {
           

            // Row size is the full width by a third of the height less one gap. Example with a 600
            // x 600 area: 600 x 196.
            PtSalesUnit=new Point(RecSalesArea.Width,RecSalesArea.Height/slots-distance);
            // The button is a third of the row width less a gap: 196 x 196 in the example.
            PtSalesButton = new Point((PtSalesUnit.X/3)-distance, PtSalesUnit.Y);
            // Icon width is the row height less a gap: 192 x 196.
            PtSalesIcon=new Point(PtSalesUnit.Y-distance, PtSalesUnit.Y);
            // The info text gets what is left after button, icon and three gaps: 600 - 196 - 192 -
            // 12 = 200.
            PtInfoText=new Point(PtSalesUnit.X-PtSalesButton.X-PtSalesIcon.X-3*distance, PtSalesUnit.Y);
           
          
        }

        private static void InitUpgradeArea()
        {

            // Example with a 600 pixel tall area: the name is 180 high, the arrow row 120, and the
            // description about 300 in between.
            RecUpgradeName = new Rectangle(RecSalesArea.X,RecSalesArea.Y,RecSalesArea.Width,(int)(RecSalesArea.Height*heightUpgradeTitle));
            RecInfofield = new Rectangle(RecSalesArea.X,RecUpgradeName.Bottom,RecSalesArea.Width,(int)(RecSalesArea.Height*(1-heightUpgradeTitle-heightSelectfield)));
            RecBtnLeftUpgrade = new Rectangle(RecSalesArea.X,RecInfofield.Bottom,(int)(RecSalesArea.Width*buttonwidth),(int)(RecSalesArea.Height*heightSelectfield));
            RecInfoStats = new Rectangle(RecSalesArea.X+RecBtnLeftUpgrade.Width,RecInfofield.Bottom,(int)(RecSalesArea.Width*(1-2*buttonwidth)),(int)(RecSalesArea.Height*heightSelectfield));
            // The right arrow starts where the stats text ends, so the three bottom pieces sit
            // edge to edge across the width.
            RecBtnRightUpgrade = new Rectangle(RecSalesArea.X+RecBtnLeftUpgrade.Width+RecInfoStats.Width,RecInfofield.Bottom,(int)(RecSalesArea.Width*buttonwidth),(int)(RecSalesArea.Height*heightSelectfield));

        }

        /// <summary>
        /// The lists are fresh each time, so rows from a previous store never remain and index i in
        /// each list is row i.
        /// </summary>
        private static void EnableItemArea()
        {
            RecButtonBuy = new List<Rectangle>();
            RecItemIcon = new List<Rectangle>();
            RecItemInfo = new List<Rectangle>();
            GEItemInfo = new List<Text_Element>();
            IconTextures = new List<Texture2D>();
            ButtonBuy = new List<Button>();

           // The item count decides how many rows are built; rows are spaced a third of the area
           // apart, so three fit inside it.
           types = ActiveStore.GetPurchaseableItems();

            Point BuyButtonPt=new Point(RecSalesArea.X,RecSalesArea.Y);

           for (int i = 0; i < types.Length; ++i)
           {
               // Row i starts at the area's top plus i thirds of its height plus half a gap; with
               // 600 pixels the rows start 2, 202 and 402 pixels down.
               RecButtonBuy.Add(new Rectangle(new Point(BuyButtonPt.X+distance/2, BuyButtonPt.Y + RecSalesArea.Height / 3 * i+distance/2), PtSalesButton));
               // A buy button starts disabled when Balance is below the item's price or the
               // store's inventory is full; its id i comes back to BuyItem.
               if (Balance<Consumables.price[(int)types[i]]||ActiveStore.InventoryFull())
               ButtonBuy.Add(new Button(i, "buy", Color.Black, Color.Black, Color.White, RecButtonBuy[i], TextureButtonBase, TextureButtonHover, TextureButtonClick, BuyItem,false,null));
               else
               ButtonBuy.Add(new Button(i, "buy", Color.Black, Color.Black, Color.White, RecButtonBuy[i], TextureButtonBase, TextureButtonHover, TextureButtonClick, BuyItem, true, null));
               // The icon sits (int)(4 * 1.5) = 6 pixels right of the button, and the info text
               // starts 10 pixels past the button and icon widths.
               RecItemIcon.Add(new Rectangle(new Point(BuyButtonPt.X + PtSalesButton.X+(int)(distance*1.5), BuyButtonPt.Y + RecSalesArea.Height / 3 * i + distance / 2), PtSalesIcon));
               RecItemInfo.Add(new Rectangle(new Point(BuyButtonPt.X + PtSalesButton.X + PtSalesIcon.X + (int)(distance*2.5), BuyButtonPt.Y + RecSalesArea.Height / 3 * i + distance / 2), PtInfoText));
               // The row text shows description, price and the count already owned; BuyItem
               // rewrites it in the same format after each purchase.
               GEItemInfo.Add(new Text_Element(RecItemInfo[i], ActiveStore.GetDescription(types[i])+" Cost: "+Consumables.price[(int)types[i]]+" Owned: "+ActiveStore.GetItemCount(types[i]),Color.Black,TextureButtonBase,Gamesettings.MenuFont,0,true,false,false));
               IconTextures.Add(ActiveStore.GetIcon(types[i]));
           }
        }

        private static void EnableUpgradeArea()
        {
            // Keeps the store's selected part in step with the one shown here.
            ActiveStore.toupgrade = toupgrade;

            GEUpgradeName = new Text_Element(RecUpgradeName,toupgrade.ToString(),Color.Black,TextureButtonBase,Gamesettings.StoreFont,0,true,true,true);

            GEInfofield = new Text_Element(RecInfofield,Upgrades.Description[(int)toupgrade],Color.Black,TextureButtonBase,Gamesettings.StoreFont,0,true,true,true);

            // Ids 0 and 1 tell ChangeUpgrade which direction to step.
            ButtonLeft = new Button(0,"<",Color.Black,Color.White,Color.Black,RecBtnLeftUpgrade,TextureButtonBase,TextureButtonHover,TextureButtonClick,ChangeUpgrade,true,null);
            ButtonRight =  new Button(1,">",Color.Black,Color.White,Color.Black,RecBtnRightUpgrade,TextureButtonBase,TextureButtonHover,TextureButtonClick,ChangeUpgrade,true,null);

          // The next level's stats and the current price are shown only while the level is below
          // maxupgrade - 1, so Stats is read at most at maxupgrade - 1. With maxupgrade 4, level 2
          // shows Stats[2] -> Stats[3] at Price[2], and level 3 shows the no-upgrades text.
          if(ActiveStore.GetUpgradeLevel(toupgrade)<Upgrades.maxupgrade-1)
            GEInfoStats = new Text_Element(RecInfoStats,Upgrades.Stats[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)]+Upgrades.Units[(int)toupgrade]+" -> "+Upgrades.Stats[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)+1]+Upgrades.Units[(int)toupgrade]+" Price:"+Upgrades.Price[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)]+"$",Color.Black,TextureButtonBase,Gamesettings.StoreFont,0,true,true,true);
            else
            GEInfoStats = new Text_Element(RecInfoStats,"no upgrades available",Color.Black,TextureButtonBase,Gamesettings.StoreFont,0,true,true,true);

        }

        /// <summary>
        /// Id 1 (right arrow) steps forward and any other id steps back through VehiclePart,
        /// wrapping Driller to Tank and Tank to Driller; the choice then goes to the store and
        /// every upgrade text is refreshed.
        /// </summary>
        private static void ChangeUpgrade(int i)
        {
            if(i==1)
            {
                if(toupgrade==Upgrades.VehiclePart.Driller)
                    toupgrade=Upgrades.VehiclePart.Tank;
                else
                    toupgrade++;
            }
            else
            {
                if(toupgrade==Upgrades.VehiclePart.Tank)
                    toupgrade=Upgrades.VehiclePart.Driller;
                else
                    toupgrade--;

            }
            ActiveStore.toupgrade=toupgrade;
            Reload();
        }
        /// <summary>
        /// Rebuilds the gadget-store texts, the stat bar width and the base button state from the
        /// store's current values; ChangeUpgrade, Enable and Purchase call it after the selection
        /// or the balance changes.
        /// </summary>
        private static void Reload()
        {
             GEUpgradeName.AlterText(toupgrade.ToString(),Color.Black,true,true,true);
            GEInfofield.AlterText(Upgrades.Description[(int)toupgrade],Color.Black,true,true,true);
            GEStat.AlterText(Math.Round(ActiveStore.GetCurrentValue(),1)+" / "+ActiveStore.GetMaxValue(),Color.Black,true,true,true);
            // Same level limit as in EnableUpgradeArea.
            if(ActiveStore.GetUpgradeLevel(toupgrade)<Upgrades.maxupgrade-1)
                GEInfoStats.AlterText(Upgrades.Stats[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)]+Upgrades.Units[(int)toupgrade]+" -> "+Upgrades.Stats[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)+1]+Upgrades.Units[(int)toupgrade]+" Price:"+Upgrades.Price[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)]+"$",Color.Black,true,true,true);
            else
                GEInfoStats.AlterText("no upgrades available",Color.Black,true,true,true);

            StatValuecur=ActiveStore.GetCurrentValue();
            StatValuemax=ActiveStore.GetMaxValue();

            // Fill width is the ratio of current to maximum: 400 pixels wide with 30 of 120 gives
            // 100 pixels.
            RecBarCur = new Rectangle(RecBarMax.X,RecBarMax.Y,(int)(RecBarMax.Width*StatValuecur/StatValuemax),RecBarMax.Height);

            // The base button stays usable only while the store accepts a transaction at the
            // current Balance; otherwise it is disabled and labelled inaccessible.
            if(!ActiveStore.CheckTransaction(Balance))
            {
                ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);
            }
            else
            {
                ButtonBase.UpdateStatus(true,ActiveStore.ButtonInfo,ColorTextBase);
            }
        }
        /// <summary>
        /// Steps run in order: the store records the item, the balance is charged, this row's count
        /// text is refreshed, then every buy button and the base button are checked again because
        /// the balance changed.
        /// </summary>
        private static void BuyItem(int itemvalue)
        {
            
            ActiveStore.BuyItem(types[itemvalue]);
            // The price is looked up by the item's enum value in Consumables.price, the same
            // lookup the row text and the button checks use.
            Balance-=Consumables.price[(int)types[itemvalue]];
            GEItemInfo[itemvalue].AlterText(ActiveStore.GetDescription(types[itemvalue])+" Cost: "+Consumables.price[(int)types[itemvalue]]+" Owned: "+ActiveStore.GetItemCount(types[itemvalue]),Color.Black,true,false,false);

            UpdatePurchaseStatus();
            // This only disables the base button; nothing here enables it again.
            if(!ActiveStore.CheckTransaction(Balance))
                ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);
        }

        /// <summary>
        /// Same rule as when the rows are built: a row is enabled only if Balance covers its price
        /// and the inventory has room. The loop runs over types, so ButtonBuy must hold one button
        /// per item.
        /// </summary>
        private static void UpdatePurchaseStatus()
        {
            for (int i = 0; i < types.Length; ++i) 
            {
                if (Balance < Consumables.price[(int)types[i]] || ActiveStore.InventoryFull())
                {
                    ButtonBuy[i].UpdateStatus(false, null, null);
                }
                else
                {
                    ButtonBuy[i].UpdateStatus(true, null, null);
                }
            }

           

        }
        //Enable--------------------------
        public static void Enable(int type)
        {
            // The panel fades in from its current visibility, and any fade out still running is
            // cancelled.
            disabled=false;
            dissolvecomplete=true;
            buildupcomplete=false;

              // ActiveStore must exist before its Type is read below. When it is null, a first
              // store is created here, and the check that follows rebuilds it if its Type differs
              // from the requested one.
              if(ActiveStore==null)
                  if(type!=0)
                      ActiveStore=new PetrolStation();
                  else 
                      ActiveStore= new Workshop();
            

            disabled=false;

            // A different type creates the store, icon, title, stat label, base button and
            // store-specific area. The same type keeps those objects and only refreshes texts and
            // button states.
            if(ActiveStore.Type!=(Store.Storetype)type)
            {
                // Type 0 is the petrol station, 1 the mineral store, 2 the workshop and 3 the
                // gadget store; any other value throws.
                switch(type)
                {
                    case 0:
                             GEIcon = new Graphic_Element(RecIcon,PetrolStation.Icon,0);
                             ActiveStore=new PetrolStation();
                             break;

                    case 1:
                             GEIcon = new Graphic_Element(RecIcon,MineralStore.Icon,0);
                             ActiveStore=new MineralStore();
                             break;
                    case 3:
                             GEIcon = new Graphic_Element(RecIcon,GadgetStore.Icon,0);
                             ActiveStore=new GadgetStore();
                             break;
                    case 2:
                            GEIcon = new Graphic_Element(RecIcon,Workshop.Icon,0);
                            ActiveStore=new Workshop();
                            break;
                    default:
                            throw new ArgumentException("ungültiger Typ");

                }

                GETitle = new Text_Element(RecTitle,ActiveStore.Title,Color.Black,null,Gamesettings.StoreFont,0,true,true,true);
            GEStat = new Text_Element(RecStat,Math.Round(ActiveStore.GetCurrentValue(),1)+" / "+ActiveStore.GetMaxValue()+ActiveStore.Unit,ColorTextBase,null,Gamesettings.StoreFont,0,true,true,true);

           
                // Id 0 is the only value Purchase acts on.
                ButtonBase = new Button(0,ActiveStore.ButtonInfo,ColorTextBase,ColorTextHover,ColorTextClick,RecBaseButton,TextureButtonBase,TextureButtonHover,TextureButtonClick,Purchase,true,null);

                // The mineral store shows one text block, the gadget store the upgrade selector,
                // and every other store the buy rows.
                if(ActiveStore.Type==Store.Storetype.MineralStore)
                {
                    // The text block is offset 5 pixels into the sales area but keeps the area's
                    // full size.
                    TERohstoffListe=new Text_Element(new Rectangle(new Point(RecSalesArea.X+5,RecSalesArea.Y+5),RecSalesArea.Size),ActiveStore.GetDescription(0),Color.Black,null,Gamesettings.StoreFont,0,false,false,false);
                }
                else if(ActiveStore.Type==Store.Storetype.GadgetStore)
                {
                    EnableUpgradeArea();
                    Reload();
                }
                else
                {
                    EnableItemArea();
                }



            // A freshly built store still starts with its base button disabled if the current
            // Balance cannot pay for it.
            if(!ActiveStore.CheckTransaction(Balance))
            {
                  ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);
            }

            }
            else
            {
                // The mineral list comes from the store, so it is rewritten each time that store
                // is opened again.
                if(ActiveStore.Type==Store.Storetype.MineralStore)
                    TERohstoffListe.AlterText(ActiveStore.GetDescription(0),Color.Black,false,false,false);
                
                GEStat.AlterText(Math.Round(ActiveStore.GetCurrentValue(),1)+" / "+ActiveStore.GetMaxValue()+" "+ActiveStore.Unit,ColorTextBase,true,true,true);

              if(ActiveStore.CheckTransaction(Balance))
                ButtonBase.UpdateStatus(true,ActiveStore.ButtonInfo,ColorTextBase);
              else
                ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);

                // The gadget and mineral stores have no buy rows to update.
                if( !(ActiveStore.Type==Store.Storetype.GadgetStore || ActiveStore.Type==Store.Storetype.MineralStore))
                    UpdatePurchaseStatus();
            }

            // The bar fill is recomputed on every Enable, whichever branch ran.
            StatValuecur=ActiveStore.GetCurrentValue();
            StatValuemax=ActiveStore.GetMaxValue();

            RecBarCur = new Rectangle(RecBarMax.X,RecBarMax.Y,(int)(RecBarMax.Width*StatValuecur/StatValuemax),RecBarMax.Height);

        }

        /// <summary>
        /// Runs the store's transaction for the base button (id 0), replaces Balance with the
        /// result and animates the change on the bar.
        /// </summary>
        private static void Purchase(int argument)
        {
            if(argument==0)
            {
                Balance=ActiveStore.Transact(Balance);
                // The button is disabled right after a purchase; for the gadget store, Reload
                // below enables it again if a further transaction is possible.
                ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);

                animationactive=true;
                // The old value is kept so the bar can highlight the difference; StatValuemax is
                // not refreshed here, so the value last stored by Enable or Reload is used.
                StatValuebefore=StatValuecur;
                StatValuecur=ActiveStore.GetCurrentValue();
                // The highlight starts fully opaque and fades over about 800 ms in
                // UpdateAnimationBar.
                barvisib=1f;
                GEStat.AlterText(Math.Round(StatValuecur,1)+" / "+StatValuemax+" "+ActiveStore.Unit,ColorTextBase,true,true,true);

                double diff=Math.Abs(StatValuebefore-StatValuecur);

                RecBarCur = new Rectangle(RecBarMax.X,RecBarMax.Y,(int)(RecBarMax.Width*StatValuecur/StatValuemax),RecBarMax.Height);
                // The highlighted strip spans from the smaller to the larger of the old and new
                // fill. Example: width 400, max 100, before 20, now 50 gives a strip starting 80
                // pixels in and 120 pixels wide.
                if(StatValuebefore<StatValuecur)
                {
                    RecBarBefore=new Rectangle((int)(RecBarMax.X+RecBarMax.Width*StatValuebefore/StatValuemax),RecBarMax.Y,(int)(RecBarMax.Width*StatValuecur/StatValuemax-RecBarMax.Width*StatValuebefore/StatValuemax),RecBarMax.Height);
                }
                else
                {
                    RecBarBefore=new Rectangle((int)(RecBarMax.X+RecBarMax.Width*StatValuecur/StatValuemax),RecBarMax.Y,(int)(RecBarMax.Width*StatValuebefore/StatValuemax-RecBarMax.Width*StatValuecur/StatValuemax),RecBarMax.Height);
                }
                // The follow-up refresh depends on the store type: the mineral list text, the full
                // gadget reload, or the buy rows' enabled states.
                if(ActiveStore.Type==Store.Storetype.MineralStore)
                    TERohstoffListe.AlterText(ActiveStore.GetDescription(0),Color.Black,false,false,false);

                if(ActiveStore.Type==Store.Storetype.GadgetStore)
                    Reload();
                else if(ActiveStore.Type!=Store.Storetype.MineralStore)
                    UpdatePurchaseStatus();
            }
            
        }

        private static void UpdatePurchaseArea()
        {
            if(ActiveStore.GetUpgradeLevel(toupgrade)<Upgrades.maxupgrade-1||Balance<Upgrades.Price[(int)toupgrade][ActiveStore.GetUpgradeLevel(toupgrade)])
            {
                ButtonBase.UpdateStatus(false,"inaccessible",ColorTextBase);
            }
            else
            ButtonBase.UpdateStatus(true,ActiveStore.ButtonInfo,ColorTextBase);

            animationactive=false;
        }

        /// <summary>
        /// Draws the changed strip over the bar, faded by both barvisib and the panel visibility.
        /// </summary>
        private static void DrawAnimationBar()
        {
            spriteBatch.Begin();

            spriteBatch.Draw(TextureBarDif,RecBarBefore,Color.White*barvisib*visibility);
            spriteBatch.End();
        }
        /// <summary>
        /// Opacity drops by elapsed milliseconds / 800, so the highlight is gone after about 800
        /// ms, or 0.02 per frame at 16 ms frames. ElapsedGameTime.Milliseconds is only the
        /// milliseconds component, which equals the whole frame time for frames under one second.
        /// </summary>
        private static void UpdateAnimationBar(GameTime gameTime)
        {
            barvisib-=gameTime.ElapsedGameTime.Milliseconds/800f;

            if(barvisib<0)
                animationactive=false;
        }
    //Update-----=--------------------
        public static void Update(GameTime gameTime,bool hoverednotclicked,Vector2 pos)
        {

            // The label is rewritten only when Balance differs from the last written value, so
            // changes from BuyItem, Purchase or outside code all show up.
            if (!(balancedebug==Balance))
            {
                GEAnimationsFrame.AlterText(Balance+"$",Color.Black,true,true,true);
                balancedebug=Balance;
            }

            // Enable and StoreCloseEvent set the two flags so that only one of fade in and fade
            // out is active at a time.
            if(!buildupcomplete)
                Buildup(gameTime);
            
            // During the fade out only the base button gets mouse input; otherwise the current
            // store type's arrow or buy buttons get it as well.
            if(!dissolvecomplete)
            {
                Dissolve(gameTime);
                ButtonBase.Hovered(gameTime,hoverednotclicked,pos);
            }
            else
            {
                // ActiveStore is read here without a null check, so Enable has to run before the
                // first Update.
                if(ActiveStore.Type==Store.Storetype.GadgetStore)
                {
                    ButtonLeft.Hovered(gameTime,hoverednotclicked,pos);
                    ButtonRight.Hovered(gameTime,hoverednotclicked,pos);
                }
                else if(!(ActiveStore.Type==Store.Storetype.MineralStore))
                {
                    for (int i = 0; i < ButtonBuy.Count; ++i)
                    {
                        ButtonBuy[i].Hovered(gameTime, hoverednotclicked, pos);
                    }
                }

                ButtonBase.Hovered(gameTime,hoverednotclicked,pos);
            }

           

            if(animationactive)
                UpdateAnimationBar(gameTime);


        }
        //Draw-----------------------------
        public static void Draw()
        {
          

            // Draw needs a store from Enable; a call before that throws instead of drawing a
            // half-built panel.
            if(ActiveStore==null)
                throw new Exception("Store is not set up!");

            
            // Every texture is tinted by this colour, so all of them fade with visibility; the
            // elements get the same value scaled to 0–100.
            Color visib=Color.White*visibility;

            spriteBatch.Begin();

            spriteBatch.Draw(TextureBarBkg,RecBar,visib);
            spriteBatch.Draw(TextureAnimationFrameBkg,RecAnimationFrame,visib);
            spriteBatch.Draw(TextureStatBkg,RecStat,visib);
            // The title background spans the title and the icon together.
            spriteBatch.Draw(TextureTitleBkg,new Rectangle(RecTitle.Location,new Point(RecTitle.Width+RecIcon.Width,RecTitle.Height)),visib);
            // TextureBarMax covers only RecBarCur, so the drawn fill length shows current over
            // maximum.
            spriteBatch.Draw(TextureBarMax,RecBarCur,visib);
            spriteBatch.Draw(TextureSaleAreaBkg,RecSalesArea,visib);

            spriteBatch.End();

            GEAnimationsFrame.Draw((int)(visibility*100));
            GEIcon.Draw((int)(visibility*100));
            GETitle.Draw((int)(visibility*100));
            GEStat.Draw((int)(visibility*100));
            ButtonBase.Draw((int)(visibility*100));

            if(ActiveStore.Type==Store.Storetype.MineralStore)
                TERohstoffListe.Draw((int)(visibility*100));
            else if(ActiveStore.Type==Store.Storetype.GadgetStore)
            {
                ButtonLeft.Draw((int)(visibility*100));
                ButtonRight.Draw((int)(visibility*100));
                GEInfofield.Draw((int)(visibility*100));
                GEInfoStats.Draw((int)(visibility*100));
                GEUpgradeName.Draw((int)(visibility*100));
            }
            else
            {
                for (int i = 0; i < ButtonBuy.Count; ++i)
                {
                    // Each icon gets its own batch that ends before the row's button and text
                    // draw, so those land on top of it.
                    spriteBatch.Begin();
                    spriteBatch.Draw(IconTextures[i], RecItemIcon[i],visib);
                    spriteBatch.End();
                    ButtonBuy[i].Draw((int)(visibility*100));
                    GEItemInfo[i].Draw((int)(visibility*100));

                }
            }

            // The highlight strip is drawn last, above the bar fill.
            if(animationactive)
               DrawAnimationBar();


            

        }

        /// <summary>
        /// Visibility rises by elapsed milliseconds / 300, so a full fade in takes about 300 ms; it
        /// is clamped to 1, which ends the build up.
        /// </summary>
        private static void Buildup(GameTime gameTime)
        {
            visibility+=gameTime.ElapsedGameTime.Milliseconds/300f;
            if(visibility>1)
            {
                buildupcomplete=true;
                visibility=1;
            }

        }
        /// <summary>
        /// Mirror of Buildup: about 300 ms down to 0, then the fade out is marked complete.
        /// </summary>
        private static void Dissolve(GameTime gameTime)
        {
            visibility-=gameTime.ElapsedGameTime.Milliseconds/300f;
            if(visibility<0)
            {
                dissolvecomplete=true;
                visibility=0;
            }
        }

        /// <summary>
        /// Starts the fade out and stops any fade in; the disabled flag makes a second close, or
        /// one before the first Enable, do nothing.
        /// </summary>
        public static void StoreCloseEvent()
        {
            if(disabled)
                return;

            buildupcomplete=true;
            dissolvecomplete=false;

            disabled=true;
        }
    }
}
