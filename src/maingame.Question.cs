/*
 * Runs the question phase: it builds the 5x5 potion board and the tarot card sprites, shows a
 * question with shuffled answers, counts down the answer timer, and reacts to clicks on answers,
 * tarot cards and the scroll that returns to the main menu. State is shared through the class's
 * fields. initquestion fills the answer strings, positions and box states. drawquestionUI and
 * handletarot read those fields each frame to place and fade sprites, and the check methods
 * consume the pending mouse release. All positions are kept in screen pixels with y growing
 * downward and are turned into world positions by convertscreentodisplayxy, which leaves its
 * result in convx and convy.
 */
using System;
using UnityEngine; 
using UnityEngine.Purchasing;

public partial class maingame  : MonoBehaviour, IStoreListener
{


/// <summary>
/// Builds 25 hidden potion sprites on a 5 by 5 grid of 152-pixel cells and records each cell's
/// screen rectangle. potionxsize and potionysize hold the far edges, not widths. Every cell uses
/// texturepotion[1].
/// </summary>
void createboardobjects()
  {
  int i;
  int boardstyle = 1;
  for (i=0;i<25;i++)
      {
      // Index to cell is column i%5 and row i/5. For i=7, xs=2 and ys=1, so the cell's top-left
      // corner is at shelfxloc+498, shelfyloc+220.
      int xs=i%5;
      int ys=(int)i/5;
      gobjPotion[i] = new GameObject();
      gobjPotion[i].name = "Potion "+i;
      gobjPotion[i].AddComponent<SpriteRenderer>();
      gobjPotion[i].GetComponent<SpriteRenderer>().sprite = new Sprite();
      // Pivot (0,1) is the sprite's top-left corner, which matches the top-left screen corner
      // passed to the conversion below. A pixels-per-unit value of 1 keeps one world unit per
      // texture pixel.
      pv.Set(0f, 1f);
      loc.Set(0, 0, texturepotion[boardstyle].width, texturepotion[boardstyle].height);
      gobjPotion[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturepotion[boardstyle], loc, pv, 1.0f);
      float tempx=shelfxloc+194+(xs*152);
      float tempy=shelfyloc+68+(ys*152);
      potionxloc[i]=tempx;
      potionxsize[i]=tempx+152;
      potionyloc[i]=tempy;
      potionysize[i]=tempy+152;
      // convx and convy are shared fields written by the conversion, so they must be read right
      // after the call, before any other conversion overwrites them.
      convertscreentodisplayxy((int)tempx, (int)tempy, 1.0f);	
      gobjPotion[i].transform.position = new Vector3(convx, convy, potionlayer);
	  gobjPotion[i].transform.localScale=new Vector3(1.0f,1.0f,0);      
      gobjPotion[i].SetActive(false);      
      }    
   }

/// <summary>
/// Shows the full board backdrop. A potion sprite is visible only while its SpotStatus entry is
/// nonzero.
/// </summary>
void drawboardUI(bool passed)
  {
  gobjBG.SetActive(true);
  gobjBGLeft.SetActive(true);
  gobjBGRight.SetActive(true);
  gobjBGMenu.SetActive(true);
  gobjBGWebs.SetActive(true);
  gobjBGDollTxt.SetActive(true);
  gobjMyPictureDoll.SetActive(true);
  // The sale object is only switched on here; this method never hides it.
  if (SALEactive==1) gobjSale.SetActive(true);
  gobjShelves.SetActive(true);
  gobjWebs.SetActive(true);
  gobjTop.SetActive(true);
  gobjBottom.SetActive(true);
  gobjCabinet.SetActive(true);
  gobjHeadPiece.SetActive(true);
  gobjTimerCover.SetActive(true);
  for (int i=0;i<25;i++)
      {
      if (SpotStatus[i]==0)
          gobjPotion[i].SetActive(false);
      else
          gobjPotion[i].SetActive(true);
      }
  drawinfo();
  drawspells();
  }

/// <summary>
/// The winner, loser and lose-turn screens each draw only the info and spell overlays on top of
/// whatever is already active.
/// </summary>
void drawwinnerUI()
  {
  drawinfo();
  drawspells();
  }

void drawloserUI()
  {
  drawinfo();
  drawspells();
  }

void drawloseturnUI()
  {
  drawinfo();
  drawspells();
  }

/// <summary>
/// Only a mouse-up or release event counts. The event is cleared before the hit test, so a release
/// anywhere is consumed even when it misses. The scroll is tested as a rectangle of its texture's
/// size centred on catscrollxloc/catscrollyloc, and only while catscrollstatus is 2.
/// </summary>
void checkwinnerlinks(int mx, int my)
  {
  if ((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease))
     {
     mouseeventtype=0;
     if ((mx>catscrollxloc-texturecatscroll.width/2)&&(mx<catscrollxloc+texturecatscroll.width/2)&&(my>catscrollyloc-texturecatscroll.height/2)&&(my<catscrollyloc+texturecatscroll.height/2)&&((catscrollstatus==2)))
       {
       // cleanup runs before the scroll-out and main-menu setup, so the game-screen objects are
       // dealt with before the menu state begins.
       cleanup();
       initcatscrollout();
       initmainmenu();
       }    
     }
  }

/// <summary>
/// Same hit test and return to the menu as checkwinnerlinks, used for the loser screen.
/// </summary>
void checkloserlinks(int mx, int my)
  {
  if ((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease))
     {
     mouseeventtype=0;
     if ((mx>catscrollxloc-texturecatscroll.width/2)&&(mx<catscrollxloc+texturecatscroll.width/2)&&(my>catscrollyloc-texturecatscroll.height/2)&&(my<catscrollyloc+texturecatscroll.height/2)&&((catscrollstatus==2)))
       {
       cleanup();
       initcatscrollout();
       initmainmenu();
       }    
     }
  }

/// <summary>
/// Gathers every game-screen teardown step in one place. removetarotcards only starts the cards
/// shrinking, so they finish leaving over later handletarot calls.
/// </summary>
void cleanup()
  {
  clearquestionobjects();
  clearboardobjects();
  removetarotcards();
  clearicon();
  turnoffopponentname();
  removetimer();
  }

/// <summary>
/// Same hit test and return to the menu as checkwinnerlinks, used for the lost-turn screen.
/// </summary>
void checkloseturnlinks(int mx, int my)
  {
  if ((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease))
     {
     mouseeventtype=0;
     if ((mx>catscrollxloc-texturecatscroll.width/2)&&(mx<catscrollxloc+texturecatscroll.width/2)&&(my>catscrollyloc-texturecatscroll.height/2)&&(my<catscrollyloc+texturecatscroll.height/2)&&((catscrollstatus==2)))
       {
       cleanup();
       initcatscrollout();
       initmainmenu();
       }    
     }
  }

/// <summary>
/// Reacts only to hint button 0, tested as a rectangle centred on its location, and only when
/// hintstatus is 6. The transition is started before the passed-question setup runs.
/// </summary>
void checkpassedquestionlinks(int mx, int my)
  {
  if ((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease))
     {
     mouseeventtype=0;
     if ((mx>hintbuttonxloc[0]-texturehintbutton[0].width/2)&&(mx<hintbuttonxloc[0]+texturehintbutton[0].width/2)&&(my>hintbuttonyloc[0]-texturehintbutton[0].height/2)&&(my<hintbuttonyloc[0]+texturehintbutton[0].height/2)&&(hintstatus==6))
       {
       inittransitionfrompasshint();
       initpassedquestionquestion();
       }    
     }
  }

/// <summary>
/// Per-frame countdown. timer runs from 1 toward 0, and each time it drops below 0 one second comes
/// off timeleft and timer restarts at 1. timeleftscale climbs with elapsed time up to 2 and drops
/// back to 1 on every tick.
/// </summary>
void checktimeexpired()
  {
  timeleftscale+=Time.deltaTime;
  if (timeleftscale>2)
     timeleftscale=2;
  timer-=Time.deltaTime;
  // Each pin held at question start (initquestion sets pintimeloss from youpins) makes one tick
  // fire at 0.85 instead of 0, so that second lasts about 0.15 s. With 3 pins, the first three
  // seconds drain quickly. Resetting timer to 1 here stops the normal tick below from also firing
  // in the same frame.
  if ((pintimeloss>0)&&(timer<0.85f))
      {
      timer=1;
      timeleft-=1;
      timeleftscale=1;
      pintimeloss-=1;
      // pintimeloss has already been decremented, so with 3 pins youlocsvals is read at rows 2, 1
      // and 0.
      initdigit(digittypeminus1,hpxloc+427,hpyloc+95,dollsxloc[0]+texturedolls[0].width/2-youlocsvals[pintimeloss,0],dollsyloc[0]-texturedolls[0].height/2+youlocsvals[pintimeloss,1]);
      }  
  if (timer<0)
      {
      timer=1;
      timeleft-=1;
      timeleftscale=1;
      // The heartbeat plays on each normal tick that leaves 5 or fewer seconds; pin ticks don't
      // play it.
      if (timeleft<=5)
          playsound(soundidheartbeat);
      }
  if (timeleft<=0) 
      {
      initresult(resultactiontimeout);
      createeffect(-1,"Timer_anim",wxsize/2f,wysize-textureshelves.height/2,resultlayer);
      playsound(soundidwrong);
      // If the timed-out question sat on a spirit pin spot, the pin head check also runs, with
      // false.
      if (SpotType[questionindex]==questiontypespiritpin)    // last question is spirit pin
          checkinitpinhead(false);
      }  
  }

/// <summary>
/// Inverse of convertscreentodisplayxy at scale 1: shifts a world position by half the window and
/// flips y back so it grows downward, writing the result to convx/convy.
/// </summary>
void convertdisplaytoscreenxy(float x, float y, float scale)
  {
  convx=wxsize/2f+x;
  convy=wysize/2f+y;
  convy=wysize-convy;  
  }

/// <summary>
/// Turns screen pixels (origin top-left, y down) into world units centred on the window with y up,
/// divided by scale. For example, with wxsize 1920 and wysize 1080 at scale 1, screen (0,0) becomes
/// (-960,540) and the centre (960,540) becomes (0,0).
/// </summary>
void convertscreentodisplayxy(float x, float y, float scale = 1f)
  {
  convx=0-((wxsize/2)/scale)+(x/scale);
  convy=0-((wysize/2)/scale)+((wysize-y)/scale);  
  }

void initlogin()
  {
  gamestate=gamestatelogin;

  // The name field starts out holding the stored user name before inittestlogin2 continues the
  // login.
  strinputname=gamedata.UserName;
  inittestlogin2();
  } 



void drawloginUI()
  {
  gobjBG.SetActive(true);
  gobjBGLeft.SetActive(true);
  gobjBGRight.SetActive(true);
  gobjBGMenu.SetActive(true);
  gobjBGWebs.SetActive(true);
  gobjBGDollTxt.SetActive(true);
  gobjMyPictureDoll.SetActive(true);
  if (SALEactive==1) gobjSale.SetActive(true);
  drawtext("Enter Your Name",UnityEngine.Screen.width/2,UnityEngine.Screen.height/4,basefontsize,true,Color.white);
  // GUI calls only work while Unity is processing OnGUI, so this method must run from there. The
  // field's font size is scaled for this field and set back to 13 afterwards, so other text fields
  // aren't drawn at this size.
  GUI.skin.textField.fontSize=(int)(basefontsize*scale);
  // Naming the control lets GUI focus calls target this field as focusname. Input is capped at 12
  // characters.
  GUI.SetNextControlName("focusname");
  strinputname=GUI.TextField(new Rect(UnityEngine.Screen.width/2-((400*scale)/2),UnityEngine.Screen.height/2,400*scale,80*scale),strinputname,12);
  GUI.skin.textField.fontSize=13;
  } 

void drawspells()
  {
  }

/// <summary>
/// Spawns an effect prefab loaded from the effects folder in Resources at a screen position. With
/// ind -1 the instance is kept nowhere. Otherwise it goes into gobjEffects[ind], after destroying
/// whatever that slot held, so each slot keeps one live effect.
/// </summary>
void createeffect(int ind, string name,float x, float y, float z)
  {
  if (ind==-1)
    {
    GameObject g1 = Instantiate(Resources.Load("effects/"+name, typeof(GameObject))) as GameObject;
    convertscreentodisplayxy(x, y, 1.0f);	
    g1.transform.position = new Vector3(convx, convy, z);    
    return;
    }
  if (gobjEffects[ind]!=null)
      Destroy(gobjEffects[ind],0);
  gobjEffects[ind] = Instantiate(Resources.Load("effects/"+name, typeof(GameObject))) as GameObject;
  convertscreentodisplayxy(x, y, 1.0f);	
  gobjEffects[ind].transform.position = new Vector3(convx, convy, z);  
  }

/// <summary>
/// Destroys the effect in slot ind if there is one; the slot reference itself is not cleared.
/// </summary>
void destroyeffect(int ind)
  {
  if (gobjEffects[ind]!=null)
      Destroy(gobjEffects[ind],0);
  }

/// <summary>
/// Word-wraps str to lines no wider than textsize by writing growing prefixes into tobj and
/// measuring its renderer bounds. This overwrites tobj.text, so callers set the final text
/// afterwards. Empty input comes back unchanged.
/// </summary>
string getformatstring(TextMesh tobj, string str, float textsize)
  {
int i;
int blastspace;
float textwidth;
string retstr=String.Empty;
string currstr=String.Empty;
string blaststr=String.Empty;

if (str.Length<1)
    return str;
// blastspace holds the index of the last space on the current line, and blaststr holds the line up
// to and including that space. Index 0 also stands for no space seen yet.
blastspace=0;
i=0;
for (;;)
    {
    currstr+=str[i];
    if (str[i]==' ')
        {
        blastspace=i;
        blaststr=currstr;
        }
    tobj.text=currstr;
    textwidth=tobj.GetComponent<Renderer>().bounds.size.x;
    // On overflow the line is cut back to its last space.
    if (textwidth>textsize)
        {
        // No space seen on this line yet: the characters already in currstr are emitted as a
        // line of their own, so a single word wider than textsize is broken where it overflows.
        if (blastspace==0)
            {
            blaststr=currstr.Trim();
            retstr=retstr+blaststr+"\n";
            currstr=String.Empty;
            blaststr=String.Empty;
            blastspace=0;
            }
        else
            {
            // Trace for "ab cd" when four characters fit: adding d overflows, so "ab" is emitted
            // and i returns to the space at index 2. The increment below then resumes at c, giving
            // ab, a newline, then cd.
            blaststr=blaststr.Trim();
            retstr=retstr+blaststr+"\n";
            currstr=String.Empty;
            blaststr=String.Empty;
            i=blastspace;
            blastspace=0;
            }
        }    
    // Reaching the end always flushes the remaining text as a last line. retstr therefore ends
    // with exactly one extra newline, which the return strips.
    i+=1;
    if (i>=str.Length)
        {
        if (blastspace==0)
            {
            currstr=currstr.Trim();
            retstr=retstr+currstr+"\n";
            currstr=String.Empty;
            blaststr=String.Empty;
            blastspace=0;
            }
        else
            {
            currstr=currstr.Trim();
            retstr=retstr+currstr+"\n";
            currstr=String.Empty;
            blaststr=String.Empty;
            i=blastspace;
            blastspace=0;
            }
        break;
        }
    }
return retstr.Substring(0,retstr.Length-1);
  }

/// <summary>
/// Answer buttons are tested first, and only those with answeractive 1 and aboxstate 3 respond. A
/// hit answers the question, hides the question objects, sets the cards shrinking and returns
/// without checking the cards.
/// </summary>
void checkquestionlinks(int mx, int my, int mx2, int my2)
  {
  if ((mouseeventtype==mouseeventtypefire1up)||(mouseeventtype==mouseeventtyperelease))
     {
     int i;
     mouseeventtype=0; 
     bool found=false;
     for (i=0;i<5;i++)
         {
         // The clickable area is inset from the button rectangle by 99 px on the left, 87 on the
         // right, 43 at the top and 79 at the bottom.
         if ((mx>answerxloc[i]+99)&&(mx<answerxsize[i]-87)&&(my>answeryloc[i]+43)&&(my<answerysize[i]-79)&&(answeractive[i]==1)&&(aboxstate[i]==3))
             {
             playsound(12);
             handleanswerquestion(i);
             clearquestionobjects();
             removetarotcards();
             clearicon();
             found=true;
             break;
             }
         }
     if (found) return;
     for (i=0;i<5;i++)
         {
         // A card is hit within its full width but only the middle two thirds of its height
         // (height/3 either side of its centre). The first card hit is selected and processed.
         if ((mx>tarotxloc[i]-texturetarot[i].width/2)&&(mx<tarotxloc[i]+texturetarot[i].width/2)&&(my>tarotyloc[i]-texturetarot[i].height/3)&&(my<tarotyloc[i]+texturetarot[i].height/3))
             {
             tarotselected=i;
             processtarotcard(i,true);
             break;
             }
         }
     }
  }

/// <summary>
/// Adds 30 seconds. While bonustime stays nonzero, the time card is dimmed in drawquestionUI and
/// handletarot, until initquestion sets it back to 0.
/// </summary>
void handletimequestion()
  {
  bonustime=30;
  timeleft+=bonustime;
  }

void handlepassquestion()
  {
  reportpass();
  }

void handleskipquestion()
  {
  reportskip();
  }

void handleswapquestion()
  {
  reportswap();
  }

/// <summary>
/// Per-frame layout of the question screen from the state set by initquestion. The shelves are
/// hidden, the question box and each answer button pick one of two sprites by state, and the cards
/// are dimmed unless usable.
/// </summary>
void drawquestionUI()
  {
  drawtimer();
  clearboardobjects();
  gobjBG.SetActive(true);
  gobjShelves.SetActive(false);
  gobjWebs.SetActive(true);
  gobjTop.SetActive(true);
  gobjBottom.SetActive(true);
  gobjCabinet.SetActive(true);
  gobjHeadPiece.SetActive(true);
  drawinfo();
  drawspells();
  questionxloc=shelfxloc+texturecabinet.width/2;
  questionyloc=shelfyloc+240;
  convertscreentodisplayxy(questionxloc, questionyloc, 1.0f);	
  // State 0 hides both boxes, states 1 and 5 show sprite 0, and any other state shows sprite 1.
  // The answer buttons below follow the same rule.
  if (qboxstate==0)
      {
      gobjQuestionBox[0].SetActive(false);
      gobjQuestionBox[1].SetActive(false);
      }
  else
  if ((qboxstate==1)||(qboxstate==5))
      {
      gobjQuestionBox[0].transform.position = new Vector3(convx, convy, questionboxlayer);
      gobjQuestionBox[0].transform.localScale=new Vector3(qboxscale,qboxscale,0);
      gobjQuestionBox[0].SetActive(true);
      gobjQuestionBox[1].SetActive(false);
      }
  else
      {
      gobjQuestionBox[1].transform.position = new Vector3(convx, convy, questionboxlayer);
      gobjQuestionBox[1].transform.localScale=new Vector3(qboxscale,qboxscale,0);
      gobjQuestionBox[1].SetActive(true);
      gobjQuestionBox[0].SetActive(false);
      }
  int i;
  float textwidth;
  float textheight;
  float xoff=0;
  float yoff=0;
  convertscreentodisplayxy(questionxloc+xoff, questionyloc+yoff, 1.0f);
  gobjQuestionText.transform.position = new Vector3(convx, convy, questionboxlayer-0.1f);
  gobjQuestionText.transform.localScale=new Vector3(qboxscale,qboxscale,0);
  gobjQuestionText.GetComponent<Renderer>().material.color = new Color(1,1,1,qboxfade);
  gobjQuestionText.SetActive(true);
  for (i=0;i<5;i++)
      {
      float posx=answerxloc[i];
      // Shifting by half the lost size keeps a scaled button centred on its unscaled spot. With a
      // 400 px texture at scale 0.5, posx moves right by 100.
      posx+=(textureabox[0].width-(aboxscale[i]*textureabox[0].width))/2;
      float posy=answeryloc[i];
      posy+=(textureabox[0].height-(aboxscale[i]*textureabox[0].height))/2;
      convertscreentodisplayxy(posx, posy, 1.0f);
      if (aboxstate[i]==0)
          {
          gobjAnswerButton[1,i].SetActive(false);
          gobjAnswerButton[0,i].SetActive(false);
          gobjAnswerButtonText[i].SetActive(false);
          }
      else
      if ((aboxstate[i]==1)||(aboxstate[i]==5))
          {
          gobjAnswerButton[0,i].transform.position = new Vector3(convx, convy, answerboxlayer);
          gobjAnswerButton[0,i].transform.localScale=new Vector3(aboxscale[i],aboxscale[i],0);
          gobjAnswerButton[0,i].SetActive(true);
          gobjAnswerButton[1,i].SetActive(false);
          }
      else
          {
          gobjAnswerButton[1,i].transform.position = new Vector3(convx, convy, answerboxlayer);
          gobjAnswerButton[1,i].transform.localScale=new Vector3(aboxscale[i],aboxscale[i],0);
          gobjAnswerButton[1,i].SetActive(true);
          gobjAnswerButton[0,i].SetActive(false);
          }
      if (aboxstate[i]!=0)
          {
          // Text is centred in the scaled box by halving the spare width: the box width times
          // scale, minus the text width times scale, divided by 2.
          xoff=textureabox[0].width*aboxscale[i];
          textwidth=gobjAnswerButtonText[i].GetComponent<Renderer>().bounds.size.x*aboxscale[i];
          xoff-=textwidth;
          xoff/=2;
          // Vertical centring works the same way, except 35 is taken off the texture height
          // first.
          yoff=(textureabox[0].height-35)*aboxscale[i];
          textheight=gobjAnswerButtonText[i].GetComponent<Renderer>().bounds.size.y*aboxscale[i];
          yoff-=textheight;
          yoff/=2;
          convertscreentodisplayxy(posx+xoff, posy+yoff, 1.0f);
          gobjAnswerButtonText[i].transform.position = new Vector3(convx, convy, answerboxlayer-0.1f);
          gobjAnswerButtonText[i].transform.localScale=new Vector3(aboxscale[i],aboxscale[i],0);
          gobjAnswerButtonText[i].GetComponent<Renderer>().material.color = new Color(1,1,1,aboxfade[i]);	
          gobjAnswerButtonText[i].SetActive(true);
          }
      }
  gobjTarot[0].SetActive(true);
  gobjTarot[1].SetActive(true);
  gobjTarot[2].SetActive(true);
  gobjTarot[3].SetActive(true);
  gobjTarot[4].SetActive(true);
  // All five cards start at 0.3 alpha, and each turns opaque only when its condition holds: card 0
  // needs no pass and 5 coins; card 1 needs more than two answers and 2 coins; card 2 needs no
  // bonus time yet and 3 coins; card 3 needs no pass, a skip left and 5 coins; card 4 needs no
  // pass, a swap left and 3 coins.
  gobjTarot[0].GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);	
  gobjTarot[1].GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);	
  gobjTarot[2].GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);	
  gobjTarot[3].GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);	
  gobjTarot[4].GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);	
  if ((PassQuestion==0)&&
      ((coins>=5)))
      gobjTarot[0].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
  if ((answercount>2)&&
      (coins>=2))
      gobjTarot[1].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
  if ((bonustime==0)&&
      (coins>=3)) 
      gobjTarot[2].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
  if ((PassQuestion==0)&&
      (skips>0)&&
      (coins>=5))
      gobjTarot[3].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
  if ((PassQuestion==0)&&
      (swaps>0)&&
      (coins>=3))
      gobjTarot[4].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
  }

/// <summary>
/// Starts question qnum. A cursed pin may turn into a lost turn; otherwise the correct answer is
/// shuffled in with the wrong ones, the timer is set, and the question and answer texts are wrapped
/// and laid out. The boxes start at state 1 with fade 0 and scale 1.
/// </summary>
void initquestion(int qnum)
   {
   int i;
   int j;
   string[] workstrs;
   workstrs = new string[6];
   inittarotHL();
   turnADSoff();
   hintshown=0;
   playmusic(soundidquestion,1.0f,false);
   questionindex=qnum;
   int numsquareswon=countboardspots();   
   // A cursed pin costs the turn only while few spots are won (at most 20, or at most 8 when five
   // pins win the game) and the player is more than one pin from winning. With 5 win pins and 3
   // pins held, 3 < 4, so holding 8 or fewer spots loses the turn. That path returns before
   // gamestate changes.
   int threshold=20;
   if (currentgamewinpins==5)
       threshold=8;
   if ((SpotType[questionindex]==questiontypecursedpin)&&(numsquareswon<=threshold)&&(youpins<currentgamewinpins-1)) 
       {
       initresult(resultactionloseturn);
       playsound(soundidloseturn);
       createeffect(-1,"Loseturn_anim",wxsize/2f,wysize-textureshelves.height/2,resultlayer);
       checkinitpinhead(false);
       return;
       }
   gamestate=gamestatequestion;
   chosenanswerind=-1;
   lastResponse = "qnum:"+qnum+"----"+Question[qnum];
   questionstr=Question[qnum];
   answercount=0;   	
   // Four answers by default, one more or one fewer with the matching effects, so between 3 and 5;
   // with both effects the count stays at 4.
   int tanswercount=4;
   if (youmoreanswers>0)
       tanswercount++;
   if (youlessanswers>0)
       tanswercount--;       
   for (i=0;i<5;i++) 
      {
      answeractive[i]=0;
      aboxstate[i]=0;
      answerstr[i] = null;
      workstrs[i] = null;	
      }
   // workstrs[0] holds the correct answer and the slots after it hold the wrong ones.
   workstrs[0]=Answer[qnum];   
   for (i=0;i<tanswercount-1;i++)
      workstrs[i+1]=Wrong[qnum,i];   
   for (i=0;i<tanswercount;i++)
      {
      answeractive[i]=1;
      answercount++;		
      // Shuffles by picking random source slots until an unused one turns up. Random.Range with
      // ints excludes its upper bound, so j runs from 0 to tanswercount-1. Whichever answer slot
      // receives source 0 becomes correctanswerind, and slots past tanswercount stay null.
      for (;;)
         {
         j = UnityEngine.Random.Range(0, tanswercount);
         if (workstrs[j]!=null)
            {
            answerstr[i]=workstrs[j];
            workstrs[j]=null;
            if (j==0)
                correctanswerind=i;
            break;	
            }
         }
      }
   highlightanswerind=6;
   timer=1;
   timeleft=maxanswertime;
   // Extra and less time are applied independently. A plus or minus digit shows only for whichever
   // effect count is larger.
   if (youextratime>0)
      timeleft += extratime; 
   if (youlesstime>0)
      timeleft -= lesstime;     
   if (youextratime>youlesstime)
       initdigit(digittypeplus5,buffsxloc[0],buffsyloc[0],hpxloc+427,hpyloc+95);
   if (youlesstime>youextratime)
       initdigit(digittypeminus5,hpxloc+427,hpyloc+95,buffsxloc[0],buffsyloc[0]);          
   bonustime=0;
   // Sets up the fast ticks that checktimeexpired spends, one per pin held.
   pintimeloss=youpins;
   createeffect(-1,"timer_explode",hpxloc+427,hpyloc+95,touchlayer);          
   gobjQuestionText.transform.localScale=new Vector3(1.0f,1.0f,0);   
   TextMesh tm;
   tm = gobjQuestionText.GetComponent<TextMesh>();
   {
   tm.fontSize = (int)OBJfont1questionsize;
   tm.characterSize = (int)OBJfont1basesize;
   tm.alignment = TextAlignment.Center;
   // The question wraps to questionmaxwidth; each answer below wraps to the answer texture width.
   string formatstr=getformatstring(tm,questionstr,questionmaxwidth);
   tm.text = formatstr;
   }
   qboxstate=1;
   qboxfade=0;
   qboxscale=1;
   for (i=0;i<tanswercount;i++) 
      {
      aboxstate[i]=1;
      aboxfade[i]=0;
      aboxscale[i]=1;
      // Answers stack 90 px apart from shelfyloc+365, with 0 to 119 px of random sideways jitter.
      // The block moves down 45 for three answers and up 45 for five, so four sit at 365, 455, 545
      // and 635, while three sit at 410, 500 and 590.
      answerxloc[i]=shelfxloc+130+UnityEngine.Random.Range(0,120);
      answeryloc[i]=shelfyloc+365+(90*i);
      if (tanswercount==3)
          answeryloc[i]+=45;
      if (tanswercount==5)
          answeryloc[i]-=45;
      // answerxsize and answerysize hold the button's right and bottom edges, which the hit test
      // in checkquestionlinks uses.
      answerxsize[i]=answerxloc[i]+textureabox[0].width;
      answerysize[i]=answeryloc[i]+textureabox[0].height;
      tm=gobjAnswerButtonText[i].GetComponent<TextMesh>();
      {
      tm.fontSize = (int)OBJfont1answersize;
      tm.characterSize = (int)OBJfont1basesize;
      tm.alignment = TextAlignment.Center;
      // Unused slots show X and empty answers show Y instead of going through wrapping.
      if (answerstr[i]!=null)
          {
          if (answerstr[i].Length>0)
              {
              string formatstr=getformatstring(tm,answerstr[i],textureabox[0].width);
              tm.text = formatstr;
              }
          else
              tm.text="Y";
          }
      else
          tm.text="X";
          
      }
      }
   playsound(soundidpoof);
   createeffect(-1,"magic_puff_blue",shelfxloc+textureshelves.width/2,shelfyloc+textureshelves.height/2,210);   
   }

/// <summary>
/// Hides the timer digits, the question box and text, and all five answer buttons. Nothing is
/// destroyed, so the next question reuses them.
/// </summary>
void clearquestionobjects()
   {
   gobjTimerDigit[0].SetActive(false);
   gobjTimerDigit[1].SetActive(false);
   gobjQuestionBox[0].SetActive(false);
   gobjQuestionBox[1].SetActive(false);
   gobjQuestionText.SetActive(false);
   for (int i=0;i<5;i++)
      {
      gobjAnswerButton[0,i].SetActive(false);
      gobjAnswerButton[1,i].SetActive(false);
      gobjAnswerButtonText[i].SetActive(false);
      }
   }

void createtarotobjects()
  {
  int i;
  for (i=0;i<5;i++)
      {
      gobjTarot[i] = new GameObject();
      gobjTarot[i].name = "Tarot "+i;
      gobjTarot[i].AddComponent<SpriteRenderer>();
      gobjTarot[i].GetComponent<SpriteRenderer>().sprite = new Sprite();
      // Card sprites are centred, so the spin and shrink in handletarot happen about the card's
      // middle.
      pv.Set(0.5f, 0.5f);
      loc.Set(0, 0, texturetarot[i].width, texturetarot[i].height);
      gobjTarot[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetarot[i], loc, pv, 1.0f);
	  gobjTarot[i].transform.localScale=new Vector3(tarotscale[i],tarotscale[i],0);
      gobjTarot[i].SetActive(false);
      }
  }

void createtarotvalues()
  {
  int i;
  for (i=0;i<5;i++)
      {
      gobjTarotValue[i] = new GameObject();
      gobjTarotValue[i].name = "Tarot Value "+i;
      gobjTarotValue[i].AddComponent<SpriteRenderer>();
      gobjTarotValue[i].GetComponent<SpriteRenderer>().sprite = new Sprite();
      pv.Set(0.5f, 0.5f);
      // Value textures are indexed by cost minus one, so a card costing 1 uses
      // texturetarotvalue[0], and each cardcost must be at least 1.
      loc.Set(0, 0, texturetarotvalue[cardcost[i]-1].width, texturetarotvalue[cardcost[i]-1].height);
      gobjTarotValue[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(texturetarotvalue[cardcost[i]-1], loc, pv, 1.0f);
	  gobjTarotValue[i].transform.localScale=new Vector3(1.0f,1.0f,0);
      gobjTarotValue[i].SetActive(false);
      }
  }

void createiconobjects()
  {
  int i; 
  for (i=0;i<18;i++)
      {
      gobjIcon[i] = new GameObject();
      gobjIcon[i].name = "Icon "+i;
      gobjIcon[i].AddComponent<SpriteRenderer>();
      gobjIcon[i].GetComponent<SpriteRenderer>().sprite = new Sprite();
      pv.Set(0.5f, 0.5f);
      loc.Set(0, 0, textureicon[i].width, textureicon[i].height);
      gobjIcon[i].GetComponent<SpriteRenderer>().sprite = Sprite.Create(textureicon[i], loc, pv, 1.0f);
	  gobjIcon[i].transform.localScale=new Vector3(iconscale,iconscale,0);
      gobjIcon[i].SetActive(false);      
      }    
  }

/// <summary>
/// Status 3 makes handletarot shrink each card away over the following frames.
/// </summary>
void removetarotcards()
  {
  int i;
  for (i=0;i<5;i++)
      {
      tarotstatus[i]=3;
      }
  }

// Starts the tarot highlight for a new question: once the cards have settled, they pulse
// twice to draw the eye.
void inittarotHL()
  {
  tarotHLstatus=1;
  tarotHLcount=0;
  tarotHLtimer=0;
  tarotHLscale=1.0f;
  }

// Status 1 waits for the cards to settle (tarot status 2), status 2 pulses each settled card's
// scale 1.0 -> 1.15 -> 1.0 over 0.5 s, twice, on top of the scale that handletarot sets.
void handletarotHL()
  {
  int i;
  if (tarotHLstatus==0)
      return;
  if (tarotHLstatus==1)
      {
      // Nothing changes until all five cards have landed.
      for (i=0;i<5;i++)
          if (tarotstatus[i]!=2)
              return;
      tarotHLstatus=2;
      }
  tarotHLtimer+=Time.deltaTime;
  if (tarotHLtimer>=0.5f)
      {
      tarotHLtimer=0;
      tarotHLcount++;
      }
  // One sine bump per half second: a timer of 0.25 gives scale 1.15, while 0 and 0.5 give 1.0.
  tarotHLscale=1.0f+0.15f*Mathf.Sin(Mathf.PI*tarotHLtimer/0.5f);
  if (tarotHLcount>=2)
      {
      tarotHLstatus=0;
      tarotHLscale=1.0f;
      }
  for (i=0;i<5;i++)
      if (tarotstatus[i]==2)
          gobjTarot[i].transform.localScale=new Vector3(tarotscale[i]*tarotHLscale,tarotscale[i]*tarotHLscale,0);
  }

/// <summary>
/// Per-frame card animation driven by tarotstatus: 1 spins and moves, 2 is landed, 3 shrinks, and 4
/// follows a finished shrink. Position, rotation and scale are rewritten every frame, and alpha
/// shows which cards can be afforded and used.
/// </summary>
void handletarot()
  {
  int i;
  for (i=0;i<5;i++)
     {
     float delta;
     if (tarotstatus[i]==1)
         {
         // Spins at 240 degrees per second, wrapping at 360, while tarotyloc decreases by
         // tarotydist/1.5 per second, so the full distance takes 1.5 s. An overshoot snaps to
         // tarotylocfinal and lands the card.
         delta=240f;
         delta*=Time.deltaTime;
         tarotzrot[i]+=delta; 
         if (tarotzrot[i]>=360) 
             tarotzrot[i]-=360;
         delta=tarotydist[i]/1.5f;
         delta*=Time.deltaTime;
         tarotyloc[i]-=delta; 
         if (tarotyloc[i]<tarotylocfinal[i])
             {
             tarotyloc[i]=tarotylocfinal[i];
             tarotstatus[i]=2;
             }         
         }
     if (tarotstatus[i]==3)
         {
         // Shrinks by 1/0.75 per second, so a card at scale 1 reaches 0 in 0.75 s; then it and its
         // value sprite are hidden.
         delta=1/0.75f;
         delta*=Time.deltaTime;
         tarotscale[i]-=delta;
         if (tarotscale[i]<0)
             {
             tarotscale[i]=0;
             tarotstatus[i]=4;
             gobjTarot[i].SetActive(false);
             gobjTarotValue[i].SetActive(false);
             }         
         }
     convertscreentodisplayxy(tarotxloc[i], tarotyloc[i], 1.0f);
     gobjTarot[i].transform.position = new Vector3(convx, convy, potionlayer);
     // The value sprite sits 50 world units below the card's centre.
     gobjTarotValue[i].transform.position = new Vector3(convx, convy-50, potionlayer);
     // Rotation is rebuilt from identity each frame, so the absolute angles in tarotxrot and
     // tarotzrot are applied rather than accumulated.
     gobjTarot[i].transform.localRotation=Quaternion.identity;
     gobjTarot[i].transform.Rotate(tarotxrot[i], 0f, tarotzrot[i]);
     gobjTarot[i].transform.localScale=new Vector3(tarotscale[i],tarotscale[i],0);
     // Any status but 0 re-activates the card each frame. These checks use cardcost, card 0 tests
     // YouSpiritTarot, and unusable cards get 0.35 alpha.
     if (tarotstatus[i]!=0)
         {
         gobjTarot[i].SetActive(true);
         if (i==0)
             if ((YouSpiritTarot==0)&&(coins>=cardcost[tarotspirit]))
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
             else
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,0.35f);	
         if (i==1)
             if ((answercount>2)&&(coins>=cardcost[tarot5050])) 
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
             else
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,0.35f);	
         if (i==2)
             if ((bonustime==0)&&(coins>=cardcost[tarottime])) 
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
             else
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,0.35f);	
         if (i==3)
             if ((PassQuestion==0)&&(skips>0)&&(coins>=cardcost[tarotskip])) 
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
             else
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,0.35f);	
         if (i==4)
             if ((PassQuestion==0)&&(swaps>0)&&(coins>=cardcost[tarotswap]))
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,1);	
             else
                 gobjTarot[i].GetComponent<Renderer>().material.color = new Color(1,1,1,0.35f);	
         }
     // The cost sprite shows only on landed cards.
     if (tarotstatus[i]==2)
         gobjTarotValue[i].SetActive(true);
     else
         gobjTarotValue[i].SetActive(false);
     }
  }


}
