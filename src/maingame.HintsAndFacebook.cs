using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using Facebook.MiniJSON;

#if UNITY_ADS
   using UnityEngine.Advertisements;
#endif
#if UNITY_PURCHASING
   using UnityEngine.Purchasing;
#endif

#pragma warning disable 618
#pragma warning restore 618

#if UNITY_PURCHASING
public partial class maingame:MonoBehaviour,IStoreListener
#else
public partial class maingame:MonoBehaviour
#endif
{
const float CGAME_ZERO=0f;
const float CGAME_ONE=1f;
const float CGAME_ONEPOINTTWO=1.2f;
const int CDATA_ZERO=0;
const int CDATA_ONE=1;
const float CUTIL_POINTFIVE=0.5f;
const int CUTIL_SIXTEEN=16;
const int CUTIL_TEN=10;
const int CHINT_POPCARDX=339;
const int CHINT_POPCARDY=219;
const int CPOTION_TAROTROT=30;
const int CSTATUS_FLYTOTARGET=1;
const int MAXTAROTCARDS=5;
const int HINTSTATUSPOPUPOPEN=1;
const int HINTCARDSTATUSIDLE=0;
const int HINTCARDSTATUSOPEN=1;
const int HINTCARDSTATUSOPENWAIT=2;
const int HINTCARDSTATUSOPEN2=3;
const int HINTCARDSTATUSCLOSE=4;
const float cardhintscaleopenspeed=3.0f;
const float cardhintscaleopenspeed2=2.0f;
const float cardhintscaleclosespeed=5.0f;
const int FBfriendlimit=100;

void checkinittransitionachv()
{if(hintstatus!=0)return;
 if(achvflag==0)return;
 achvflag=0;
 returnfromtransitionstate=gamestate;
 gamestate=gamestatetransitionhint;
 hintstatus=HINTSTATUSPOPUPOPEN;
 hintscale=CGAME_ZERO;
 hinttype=999;
 hinttimer=hinttimerscrolltime;
 scrollindex=CDATA_ONE;
int ind;
TextMesh tmp;
string tmps;
float tmpx=hintxloc;
float tmpy=hintyloc-texturehint[0,0].height/2+40;
 convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[0].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[0].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[0].GetComponent<TextMesh>().color=hintpopupcolor;
 tmpx=hintxloc;
 tmpy=hintyloc;
  convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[1].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[1].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[1].GetComponent<TextMesh>().color=hintpopupcolor;
 tmp=gobjHintText[0].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=achvtitle;
 tmp.text=tmps;
 tmp=gobjHintText[1].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=getformatstring(tmp,achvstring,texturehintpopup2.width/CUTIL_SIXTEEN*CUTIL_TEN);
 tmp.text=tmps;
for(ind=0;ind<12;ind++)
 hintbuttonactive[ind]=0;
 hintbuttonactive[0]=1;
 hintbuttonaction[0]=hintbuttonactiondone;
 if(gamedata.FBLoggedIn)
 {hintbuttonxloc[0]=wxsize/2-texturehintpopup.width/8;
  hintbuttonyloc[0]=hintyloc+texturehintpopup.height/2-70;
 }
else
 {hintbuttonxloc[0]=wxsize/2;
  hintbuttonyloc[0]=hintyloc+texturehintpopup.height/2-70;
 }
 convertscreentodisplayxy(hintbuttonxloc[0],hintbuttonyloc[0]);
 gobjHintPopupButton[0].transform.position=new Vector3(convx,convy,hintlayer-0.2f);
 tmp=gobjHintButtonText[0].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1alertsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmp.text="Done";
 gobjHintButtonText[0].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
 gobjHintButtonText[0].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintButtonText[0].GetComponent<TextMesh>().color=hintpopupcolor;
if(gamedata.FBLoggedIn)
 {hintbuttonactive[7]=1;
  hintbuttonaction[7]=hintbuttonactionshare;
  hintbuttonxloc[7]=wxsize/2+texturehintpopup.width/8;
  hintbuttonyloc[7]=hintyloc+texturehintpopup.height/2-70;
  convertscreentodisplayxy(hintbuttonxloc[7],hintbuttonyloc[7]);
  gobjHintPopupButton[7].transform.position=new Vector3(convx,convy,hintlayer-0.2f);
  tmp=gobjHintButtonText[7].GetComponent<TextMesh>();
  tmp.fontSize=(int)OBJfont1alertsize;
  tmp.characterSize=(int)OBJfont1basesize;
  tmp.alignment=TextAlignment.Center;
  tmp.text="";
  gobjHintButtonText[7].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
  gobjHintButtonText[7].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
  gobjHintButtonText[7].GetComponent<TextMesh>().color=hintpopupcolor;
 }
 initcoinslide(achvcoins,hintxloc,hintyloc);
}//maingame::checkinittransitionachv

void inittransitioniconhint(int pind)
{if(gamestate==gamestatetransitioniconhint)return;
 gamestate=gamestatetransitioniconhint;
 gamedata.Hints1|=powertable[iconindex];
 savedata();
 iconxloc=potionxloc[pind]+texturepotion[SpotStatus[pind]].width/2;
 iconyloc=potionyloc[pind]+texturepotion[SpotStatus[pind]].height/2;
 iconxlocfinal=hintxloc+CHINT_POPCARDX;//339;
 iconylocfinal=hintyloc-CHINT_POPCARDY;//219;
 iconxdist=iconxlocfinal-iconxloc;
 iconydist=iconylocfinal-iconyloc;
 iconscale=CGAME_ZERO;
 convertscreentodisplayxy(iconxloc,iconyloc);
 gobjIcon[iconindex].transform.position=new Vector3(convx,convy,iconlayer);
 gobjIcon[iconindex].transform.localScale=new Vector3(iconscale,iconscale,CGAME_ZERO);
 gobjIcon[iconindex].SetActive(true);
 createeffect(-1,"magic_puff_red",iconxloc,iconyloc,touchlayer);
 hintstatus=HINTSTATUSPOPUPOPEN;
 hintscale=CGAME_ZERO;
 hinttype=999;
 hinttimer=hinttimerscrolltime;
int ind;
TextMesh tmp;
string tmps;
float tmpx=hintxloc;
float tmpy=hintyloc-texturehint[0,0].height/2+40;
     tmpy+=gobjHintText[0].GetComponent<Renderer>().bounds.size.y;
 convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[0].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[0].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[0].GetComponent<TextMesh>().color=hintpopupcolor;
 tmpx=hintxloc;
 tmpy=hintyloc;
     tmpy+=gobjHintText[0].GetComponent<Renderer>().bounds.size.y-40;
 convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[1].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[1].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[1].GetComponent<TextMesh>().color=hintpopupcolor;
 tmp=gobjHintText[0].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=typestrings[iconindex];
 tmp.text=tmps;
 tmp=gobjHintText[1].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=getformatstring(tmp,typestringsdesc[iconindex],texturehintpopup2.width/CUTIL_SIXTEEN*CUTIL_TEN);
 tmp.text=tmps;
for(ind=0;ind<12;ind++)
 hintbuttonactive[ind]=0;
 hintbuttonactive[0]=1;
 hintbuttonaction[0]=hintbuttonactiondone;
 hintbuttonxloc[0]=wxsize/2;
 hintbuttonyloc[0]=hintyloc+texturehintpopup.height/2-70;
 convertscreentodisplayxy(hintbuttonxloc[0],hintbuttonyloc[0]);
 gobjHintPopupButton[0].transform.position=new Vector3(convx,convy,hintlayer-0.2f);
 tmp=gobjHintButtonText[0].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1alertsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmp.text="Done";
 gobjHintButtonText[0].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
 gobjHintButtonText[0].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintButtonText[0].GetComponent<TextMesh>().color=hintpopupcolor;
}//maingame::inittransitioniconhint

void inittransitioncardhint(int ind)
{if(!createhinttarotcard(ind))return;
 gamedata.Hints2|=powertable[ind];
 savedata();
 gamestate=gamestatetransitioncardhint;
 cardhintindex=ind;
 cardhintstatus=HINTCARDSTATUSOPEN;
 cardhinttimer=cardhinttimerscrolltime;
 cardhintscale=CGAME_ZERO;
int ind0;
TextMesh tmp;
string tmps;
float tmpx=hintxloc;
float tmpy=hintyloc+texturehint[0,0].height/2-40;
     tmpy-=gobjHintText[0].GetComponent<Renderer>().bounds.size.y;
 convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[0].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[0].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[0].GetComponent<TextMesh>().color=hintpopupcolor;
 tmpx=hintxloc;
 tmpy=hintyloc;
     tmpy-=gobjHintText[0].GetComponent<Renderer>().bounds.size.y+40;
 convertscreentodisplayxy(tmpx,tmpy);
 gobjHintText[1].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
 gobjHintText[1].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintText[1].GetComponent<TextMesh>().color=hintpopupcolor;
 tmp=gobjHintText[0].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=cardstringscost[cardhintindex];
 tmp.text=tmps;
 tmp=gobjHintText[1].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1questionsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmps=getformatstring(tmp,cardstringsdesc[cardhintindex],texturehintpopup2.width/CUTIL_SIXTEEN*CUTIL_TEN);
 tmp.text=tmps;
for(ind0=0;ind0<12;ind0++)
 hintbuttonactive[ind0]=0;
 hintbuttonactive[1]=1;
 hintbuttonaction[1]=hintbuttonactioncancel;
 hintbuttonactive[2]=1;
 hintbuttonaction[2]=hintbuttonactionuse;
 hintbuttonxloc[1]=hintxloc-texturehintpopup.width/8;
 hintbuttonyloc[1]=hintyloc+texturehintpopup.height/2-70;
 convertscreentodisplayxy(hintbuttonxloc[1],hintbuttonyloc[1]);
 gobjHintPopupButton[1].transform.position=new Vector3(convx,convy,hintlayer-0.2f);
 tmp=gobjHintButtonText[1].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1alertsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmp.text="Cancel";
 gobjHintButtonText[1].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
 gobjHintButtonText[1].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintButtonText[1].GetComponent<TextMesh>().color=hintpopupcolor;
 hintbuttonxloc[2]=hintxloc+texturehintpopup.width/8;
 hintbuttonyloc[2]=hintyloc+texturehintpopup.height/2-70;
 convertscreentodisplayxy(hintbuttonxloc[2],hintbuttonyloc[2]);
 gobjHintPopupButton[2].transform.position=new Vector3(convx,convy,hintlayer-0.2f);
 tmp=gobjHintButtonText[2].GetComponent<TextMesh>();
 tmp.fontSize=(int)OBJfont1alertsize;
 tmp.characterSize=(int)OBJfont1basesize;
 tmp.alignment=TextAlignment.Center;
 tmp.text="Use";
 gobjHintButtonText[2].transform.position=new Vector3(convx,convy,hintlayer-0.4f);
 gobjHintButtonText[2].transform.localScale=new Vector3(CGAME_ONE,CGAME_ONE,CGAME_ZERO);
 gobjHintButtonText[2].GetComponent<TextMesh>().color=hintpopupcolor;
}//maingame::inittransitioncardhint

bool createhinttarotcard(int ind)
{if(gobjcard!=null)return false;
 gobjcard=new GameObject();
 gobjcard.name="Tarot Float";
 gobjcard.AddComponent<SpriteRenderer>();
 gobjcard.GetComponent<SpriteRenderer>().sprite=new Sprite();
 pv.x=CUTIL_POINTFIVE;
 pv.y=CUTIL_POINTFIVE;
 loc.x=CGAME_ZERO;
 loc.y=CGAME_ZERO;
 loc.width=texturetarot[ind].width;
 loc.height=texturetarot[ind].height;
 gobjcard.GetComponent<SpriteRenderer>().sprite=Sprite.Create(texturetarot[ind],loc,pv,CGAME_ONE);
 cardxloc=tarotxloc[ind];
 cardyloc=tarotyloc[ind];
 cardxlocfinal=hintxloc;
 cardylocfinal=hintyloc+texturehint[0,0].height/2-texturetarot[0].height/3+30;
 cardxrot=tarotxrot[ind];
 cardzrot=tarotzrot[ind];
 cardxdist=cardxlocfinal-cardxloc;
 cardydist=cardylocfinal-cardyloc;
 cardstatus=CSTATUS_FLYTOTARGET;
 cardscale=CGAME_ONE;
 convertscreentodisplayxy(cardxloc,cardyloc);
 gobjcard.transform.position=new Vector3(convx,convy,tarotcardfloatlayer);
 gobjcard.transform.localScale=new Vector3(cardscale,cardscale,CGAME_ZERO);
 gobjcard.SetActive(true);
 return true;
}//maingame::createhinttarotcard

void handlecardhint()
{int ind;
 if(cardhintstatus==HINTCARDSTATUSIDLE)return;
float tmpf;
 if(cardhintstatus==HINTCARDSTATUSOPEN)
 {tmpf=cardhintscaleopenspeed;
  tmpf*=Time.deltaTime;
  cardhintscale+=tmpf;
  if(cardhintscale>CGAME_ONEPOINTTWO)
  {cardhintscale=CGAME_ONEPOINTTWO;
   cardhintstatus=HINTCARDSTATUSOPENWAIT;
  }//if(cardhintscale>CGAME_ONEPOINTTWO)
 }//if(cardhintstatus==HINTCARDSTATUSOPEN)
 if(cardhintstatus==HINTCARDSTATUSOPENWAIT)
 {tmpf=cardhintscaleopenspeed2;
  tmpf*=Time.deltaTime;
  cardhintscale-=tmpf;
  if(cardhintscale<CGAME_ONE)
  {cardhintscale=CGAME_ONE;
   cardhintstatus=HINTCARDSTATUSOPEN2;
  }//if(cardhintscale<CGAME_ONE)
 }//if(cardhintstatus==HINTCARDSTATUSOPENWAIT)
 if(cardhintstatus==HINTCARDSTATUSCLOSE)
 {tmpf=cardhintscaleclosespeed;
  tmpf*=Time.deltaTime;
  cardhintscale-=tmpf;
  if(cardhintscale<CGAME_ZERO)
  {cardhintscale=CGAME_ZERO;
   cardhintstatus=HINTCARDSTATUSIDLE;
  }//if(cardhintscale<CGAME_ZERO)
 }//if(cardhintstatus==HINTCARDSTATUSCLOSE)
 if(cardhintstatus==HINTCARDSTATUSIDLE)
 {gobjHintPopup.SetActive(false);
  gobjHintText[0].SetActive(false);
  gobjHintText[1].SetActive(false);
 }
 else
 {gobjHintPopup.SetActive(true);
  gobjHintPopup.transform.localScale=new Vector3(cardhintscale,cardhintscale,CGAME_ZERO);
float tmpx=hintxloc;
float tmpy=hintyloc-(texturehint[0,0].height/2-130)*cardhintscale;
    tmpy+=gobjHintText[0].GetComponent<Renderer>().bounds.size.y;
  convertscreentodisplayxy(tmpx,tmpy);
  gobjHintText[0].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
  gobjHintText[0].transform.localScale=new Vector3(cardhintscale,cardhintscale,CGAME_ZERO);
  gobjHintText[0].GetComponent<TextMesh>().color=hintpopupcolor;
  gobjHintText[0].SetActive(true);
  tmpx=hintxloc;
  tmpy=hintyloc;
     tmpy+=50*cardhintscale;
  convertscreentodisplayxy(tmpx,tmpy);
  gobjHintText[1].transform.position=new Vector3(convx,convy,hintlayer-0.1f);
  gobjHintText[1].transform.localScale=new Vector3(cardhintscale,cardhintscale,CGAME_ZERO);
  gobjHintText[1].GetComponent<TextMesh>().color=hintpopupcolor;
  gobjHintText[1].SetActive(true);
  if(cardhintstatus==HINTCARDSTATUSOPEN2)
   for(ind=CDATA_ZERO;ind<12;ind++)
   {if(hintbuttonactive[ind]!=0)
    {gobjHintPopupButton[ind].SetActive(true);
     gobjHintButtonText[ind].SetActive(true);
    }//if(hintbuttonactive[ind]!=0)
    else
    {gobjHintPopupButton[ind].SetActive(false);
     gobjHintButtonText[ind].SetActive(false);
    }//else
   }//for(ind=CDATA_ZERO;ind<12;ind++)
  else
   for(ind=0;ind<12;ind++)
   {gobjHintPopupButton[ind].SetActive(false);
    gobjHintButtonText[ind].SetActive(false);
   }
 }//if(cardhintstatus==HINTCARDSTATUSIDLE) else
}//maingame::handlecardhint

void createtarotcards()
{float tmpx,tmpz;
 for(int tmpi=CDATA_ZERO;tmpi<MAXTAROTCARDS;tmpi++)
 {tmpx=(wxsize/2-(texturetarot[tmpi].width+32)*MAXTAROTCARDS/2);
  tmpx+=(texturetarot[tmpi].width+32)/2;
  tmpx+=(texturetarot[tmpi]. width+32)*tmpi;
  tmpz=wysize-texturetarot[tmpi].height+texturetarot[tmpi].height/2;
  tarotxlocfinal[tmpi]=tmpx;
  tarotylocfinal[tmpi]=tmpz;
  tarotxrot[tmpi]=CPOTION_TAROTROT;
  tarotzrot[tmpi]=(CPOTION_TAROTROT/3)-Random.Range(CDATA_ZERO,CPOTION_TAROTROT*2/3);
  if(tarotzrot[tmpi]<CGAME_ZERO)tarotzrot[tmpi]+=360;
  tarotxloc[tmpi]=tmpx;
  tarotyloc[tmpi]=wysize+texturetarot[tmpi].height;
  tarotydist[tmpi]=tarotyloc[tmpi]-tarotylocfinal[tmpi];
  tarotstatus[tmpi]=CGAME_ONE;
  tarotscale[tmpi]=CGAME_ONE;
  convertscreentodisplayxy((int)tmpx,(int)tmpz);
  gobjTarot[tmpi].transform.position=new Vector3(convx,convy,potionlayer);
  gobjTarot[tmpi].transform.localScale=new Vector3(tarotscale[tmpi],tarotscale[tmpi],CGAME_ZERO);
  gobjTarot[tmpi].SetActive(false);
 }//for(tmpi=0;tmpi<MAXTAROTCARDS;tmpi++)
}//maingame::createtarotcards

void createtarotcard(int ind)
{if(gobjcard!=null)return;
 gobjcard=new GameObject();
 gobjcard.name="Tarot Float";
 gobjcard.AddComponent<SpriteRenderer>();
 gobjcard.GetComponent<SpriteRenderer>().sprite=new Sprite();
 pv.x=CUTIL_POINTFIVE;
 pv.y=CUTIL_POINTFIVE;
 loc.x=CGAME_ZERO;
 loc.y=CGAME_ZERO;
 loc.width=texturetarot[ind].width;
 loc.height=texturetarot[ind].height;
 gobjcard.GetComponent<SpriteRenderer>().sprite=Sprite.Create(texturetarot[ind],loc,pv,CGAME_ONE);
 cardxloc=tarotxloc[ind];
 cardyloc=tarotyloc[ind];
 cardxlocfinal=wxsize/2;
 cardylocfinal=wysize-texturecabinet.height/2;
 cardxrot=tarotxrot[ind];
 cardzrot=tarotzrot[ind];
 cardxdist=cardxlocfinal-cardxloc;
 cardydist=cardylocfinal-cardyloc;
 cardstatus=CSTATUS_FLYTOTARGET;
 cardscale=CGAME_ONE;
 convertscreentodisplayxy(cardxloc,cardyloc);
 gobjcard.transform.position=new Vector3(convx,convy,tarotcardfloatlayer);
 gobjcard.transform.localScale=new Vector3(cardscale,cardscale,CGAME_ZERO);
 gobjcard.SetActive(true);
}//maingame::createtarotcard

void createdevicepassword()
{int ind,ind2;
 gamedata.DevicePassword="";
 if(gamedata.DeviceID.Length>=16)
 {ind2=CDATA_ZERO;
  for(ind=0;ind<8;ind++)
  {ind2=gamedata.DeviceID[ind*2];
   ind2*=3;
   ind2+=13;
   ind2%=43;
   if(ind2>=10&&ind2<=16)
    ind2+=7;
   gamedata.DevicePassword+=(char)(ind2+48);
  }
  return;
 }//if(gamedata.DeviceID.Length>=16)
 if(gamedata.DeviceID.Length>=8)
 {ind2=CDATA_ZERO;
  for(ind=0;ind<8;ind++)
  {ind2=gamedata.DeviceID[ind];
   ind2*=3;
   ind2+=13;
   ind2%=43;
   if(ind2>=10&&ind2<=16)
    ind2+=7;
   gamedata.DevicePassword+=(char)(ind2+48);
  }
  return;
 }//if(gamedata.DeviceID.Length>=8)
 ind2=CDATA_ZERO;
 for(ind=0;ind<gamedata.DeviceID.Length;ind++)
 {ind2=gamedata.DeviceID[ind];
  ind2*=3;
  ind2+=13;
  ind2%=43;
  if(ind2>=10&&ind2<=16)
   ind2+=7;
  gamedata.DevicePassword+=(char)(ind2+48);
 }
}//maingame::createdevicepassword

void createFBpassword()
{int ind,ind2;
 gamedata.AccountPassword="";
 if(gamedata.AccountID.Length>=16)
 {ind2=CDATA_ZERO;
  for(ind=0;ind<8;ind++)
  {ind2=gamedata.AccountID[ind*2];
   ind2*=3;
   ind2+=13;
   ind2%=43;
   if(ind2>=10&&ind2<=16)
    ind2+=7;
   gamedata.AccountPassword+=(char)(ind2+48);
  }
  return;
 }//if(gamedata.AccountID.Length>=16)
 if(gamedata.AccountID.Length>=8)
 {ind2=CDATA_ZERO;
  for(ind=0;ind<8;ind++)
  {ind2=gamedata.AccountID[ind];
   ind2*=3;
   ind2+=13;
   ind2%=43;
   if(ind2>=10&&ind2<=16)
    ind2+=7;
   gamedata.AccountPassword+=(char)(ind2+48);
  }
  return;
 }//if(gamedata.AccountID.Length>=8)
 ind2=CDATA_ZERO;
 for(ind=0;ind<gamedata.AccountID.Length;ind++)
 {ind2=gamedata.AccountID[ind];
  ind2*=3;
  ind2+=13;
  ind2%=43;
  if(ind2>=10&&ind2<=16)
   ind2+=7;
  gamedata.AccountPassword+=(char)(ind2+48);
 }
}//maingame::createFBpassword

  public void CallFBInit()
  {lastResponse="CallFBInit:";
   if(!FB.IsInitialized)
    FB.Init(OnInitComplete,OnHideUnity); 
   else
    OnInitComplete();
  }

  public void OnInitComplete()
  {lastResponse="FB.Init completed: Is user logged in? " + FB.IsLoggedIn;
   if(!FB.IsLoggedIn)
   {if(gamedata.FBLoggedIn)FB.Mobile.RefreshCurrentAccessToken(RefreshCallback);
    else CallFBLogin();
   }//if(!FB.IsLoggedIn)
   else
   {lastResponse="OnInitComplete:"+FB.IsLoggedIn;
    FBGetInfo();
   }//else-if(!FB.IsLoggedIn)
  }//maingame::OnInitComplete

  private void RefreshCallback(IResult result)
  { if(FB.IsLoggedIn)FBGetInfo();
    else initsplashFB();
  }//maingame::RefreshCallback

  public void OnHideUnity(bool isGameShown)
  {
  }//maingame::OnHideUnity

  public void CallFBLogin()
  {
 List<string> permissions=new List<string>(){"public_profile","email","user_friends"};
   FB.LogInWithReadPermissions(permissions,LoginCallback);
  }//maingame::CallFBLogin

  void LoginCallback(IResult result)
  {if (result.Error != null)
    {lastResponse="Error Response:\n"+result.Error;
     initsplashFB();
    }
   else if(!FB.IsLoggedIn)
    {lastResponse="Login cancelled by Player";
     initsplashFB();
    }//else if(!FB.IsLoggedIn)
   else
    {lastResponse="Login was successful!"+result.RawResult;
     FBGetInfo();
    }
  }//maingame::LoginCallback

  private void FBGetInfo()
  {var query = new Dictionary<string,string>();
   query.Add("fields", "id,first_name,email,friends.limit("+FBfriendlimit+").fields(first_name,id)");
   FB.API("/me",HttpMethod.GET,FBLOGINCallbackGetInfo,query);
  }//maingame::FBGetInfo

  private void FBLOGINCallbackGetInfo(IResult result)
  {if(result.Error!=null)
   {lastResponse=result.Error;
    initsplashFB();
    return;
   }
   lastResponse=result.RawResult+" pass 1";
   var dict=Json.Deserialize(result.RawResult)as Dictionary<string,object>;
int tmpi;
   FBFNAME=(string)dict["first_name"];
   FBID=(string)dict["id"];
   FBEMAIL=dict.ContainsKey("email")?(string)dict["email"]:string.Empty;
   FBfriends=DeserializeJSONFriends(result.RawResult);
   for(tmpi=0;tmpi<FBfriends.Count;tmpi++)
   {var dictf=(Dictionary<string,object>)FBfriends[tmpi];
    FBfriendName[tmpi]=(string)dictf["first_name"];
    FBfriendID[tmpi]=(string)dictf["id"];
   }
   lastResponse+=" pass 2";
   gamedata.AccountID=FBID;
   gamedata.Email=FBEMAIL;
   gamedata.UserName=FBFNAME;
   gamedata.FBLoggedIn=true;
   savedata();
   if(UnitySource.Equals("FB"))
    handlenewloginFB();
   else
   {if(gamedata.LoginType==LoginTypeNone)
     handlenewloginFB();
    else if(gamedata.LoginType==LoginTypeFBadd)
    {handleloginFBadd();
     swapFBplaques();
     }
    else handleautologin();
   }//else-if(UnitySource.Equals("FB"))
  }//maingame::FBLOGINCallbackGetInfo

  public static Dictionary<string,string>RandomFriend(List<object>friends)
  {var friend=(Dictionary<string,object>)friends[Random.Range(CDATA_ZERO,friends.Count)];
   var dict=new Dictionary<string,string>();
   dict["id"]=(string) friend["id"];
   dict["first_name"]=(string)friend["first_name"];
   return dict;
  }//maingame::RandomFriend

  private void FBUpdateFriends()
  {var query=new Dictionary<string,string>();
   query.Add("fields","friends.limit("+FBfriendlimit+").fields(first_name,id)");
   FB.API("/me",HttpMethod.GET,FBCallbackUpdateFriends,query);
  }//maingame::FBUpdateFriends

  private void FBCallbackUpdateFriends(IResult result)
  {if(result.Error!=null)
   {lastResponse=result.Error;
    initgenlistFB();
    return;
   }
int tmpi;
   FBfriends=DeserializeJSONFriends(result.RawResult);
   for(tmpi=0;tmpi<FBfriends.Count;tmpi++)
   {var dictf=(Dictionary<string,object>)FBfriends[tmpi];
    FBfriendName[tmpi]=(string)dictf["first_name"];
    FBfriendID[tmpi]=(string)dictf["id"];
   }
   initgenlistFB();
  }//maingame::FBCallbackUpdateFriends

  public static List<object> DeserializeJSONFriends(string response)
  {var dict=Json.Deserialize(response)as Dictionary<string,object>;
   object friends;
   List<object>retFriends=new List<object>();
   if(dict.TryGetValue("friends",out friends))
    retFriends=(List<object>)((Dictionary<string,object>)friends)["data"];
   return retFriends;
  }//maingame::DeserializeJSONFriends

  private void initFBadd()
  {gamedata.LoginType=LoginTypeFBadd;
   CallFBInit();
  }//maingame::initFBadd

  public void CallFBLogout()
  {
  }//maingame::CallFBLogout()

  private void FBrecommend()
  {
   FB.AppRequest("I have a Pin with your name on it!",null,null,null,null,null,"Trivia Voodoo",FBrecommendCallback);
   FBinputlock=true;
  }//maingame::FBrecommend

  private void FBrecommendCallback(IResult result)
  {FBinputlock=false;
   reportFBinvite();
  }//maingame::FBrecommendCallback   

  private void checkFBfeed()
  {if(!gamedata.FBLoggedIn)return;
addFBFeed(FBFNAME+" is playing Trivia Voodoo!");
  }//maingame::checkFBfeed

private void checkFBfeed2()
{if(!gamedata.FBLoggedIn)return;
}//maingame::checkFBfeed2

private void checkFBfeed3()
{if(!gamedata.FBLoggedIn)return;
}//maingame::checkFBfeed3

private void checkFBfeed4()
{if(!gamedata.FBLoggedIn)return;
}//maingame::checkFBfeed4
}//class maingame
