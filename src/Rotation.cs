using System;
using UnityEngine;

public class Rotation : MonoBehaviour
{
	private bool flag = false;
	
	/**This bool gets true when mouse button is up and then player stop controlling **/
	private bool isMouseUp = false;
	
	private Rect steeringRect ;
	private Rect steeringRect2;
	//for steering area
	public Texture2D texture_steering ;
	/////for fullscreen -- image tag in simple screen tween component////
	private float stx;
	private float sty;
	private CarController carScript;
	/**The two points which determine angle between them**/
	private Vector2  p1;
	private Vector2  p2;
	/**Angles are stored into these variables.These angles are used instead of these points**/
	private float  angle2;
	private float  angle1;
	/**This variable is used for rotation of stearing and a final value is given to the car to control its angle**/
	private float total;
	/**This variable is used like a backup of previous value of total so that we can jump back in case it requires**/
	private float prevtotal;
	//Declare Boolean for moving the wheel Clockwise or Counter-clockwise
	private bool isClockwise;
	
	//variable
	static public bool stopsteer=true;
	
	private bool isPaused;
	//function
	private void Pause(bool val)
	{
		isPaused=val;
	}
	// Use this for initialization
	void Start ()
	{
		texture_steering=(Texture2D)Resources.Load("steering",typeof(Texture2D));	
		sty=Utils.getY(300);//top
		stx= Utils.getX(30);
		flag=false;
		carScript=(CarController)transform.GetComponent("CarController");
		////top,left,width,height////
		steeringRect=new Rect(stx,sty,Utils.getX(texture_steering.width-100),Utils.getX(texture_steering.height-100));
		///height coorection by 30 pixel///
		steeringRect2=new Rect(0,sty-30,Utils.getX(texture_steering.width-10),Utils.getY(texture_steering.height+40));

        Platform = Application.platform;
	}
	/**MINIMA and MAXIMA for stearing condition.After this steering wheel automatically stops at the end (270/-270). 
	 * IMPOTANT:These Minima and Maxima effect other factors like speed {dont touch}**/
	// Update is called once per frame
	
    RuntimePlatform Platform;
	void Update()
    {
		if(!isPaused)			
        {
			////this function is only for pc////
            // TOUCH CORDINATES
            if (Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetAxis("Horizontal") > 0)
                {

                    isMouseUp = false;
                         // At full key input this adds 8 degrees per frame, so the turn speed
                         // depends on frame rate.
                         total += Input.GetAxis("Horizontal") * 8f;
                   
                
                   
                    carScript.steer = total / carScript.divider;
                }
                
                if (Input.GetAxis("Horizontal") < 0)
                {
                    isMouseUp = false;

                         total += Input.GetAxis("Horizontal") * 8f;
                    
                    

                   
                    carScript.steer = total / carScript.divider;
                }
                else if (Input.GetAxis("Horizontal") == 0)
                {
                    //For the situation when there is no keypress according to which wheel should be moved for mobile version
                }

                if (Input.GetMouseButtonDown(0))
                {
                    OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                if (Input.GetMouseButton(0))
                {

                    OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    OnUp();
                }
            }
            else // android touch funcationlity
            {
                // With no touches the wheel is released, so it springs back to centre.
                if (Input.touchCount == 0)
                {
                    OnUp();
                }

                for (int i = 0; i < Input.touchCount; ++i)
                {
                	
                    Touch t = Input.GetTouch(i);

                    if (t.phase == TouchPhase.Began && isInBounds(t.position))
                    {
                        OnDown(t.position);
                        steeringTouchPoint = i;
                    }


                    // Drags count only inside steeringRect2. Leaving it stops steering without
                    // releasing the wheel.
                    if (t.phase == TouchPhase.Moved && isInBounds(t.position))
                    {
                    	
                        OnDrag(t.position);

                    }
                    else if (t.phase == TouchPhase.Ended)
                    {
                        // make sure the ended touch is the same as our touch on the button
                        // or that it was ended from outside the bounds                    
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }
                    else if (t.phase == TouchPhase.Canceled)
                    {
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }
                }
            }
			
			
			if(isMouseUp)
			{
				if (total>0)
				{
					// The wheel turns back toward centre each frame by a width-scaled step. On a
					// 1600-pixel-wide screen that is 28 degrees per frame. It stops exactly at 0
					// and clears isMouseUp.
					total-=Utils.getX(14);
					if(total<0)
					{
						total=0;
						isMouseUp=false;
					}
					
					carScript.steer=total/carScript.divider;
				}
				else if (total<0)
				{
					total+=Utils.getX(14);
					if(total>0)
					{
						total=0;
						isMouseUp=false;
					}
					carScript.steer=total/carScript.divider;
				}
				
			}				
		}	
	}
    // Steering wheel check controll
    bool isInBounds(Vector2 position)
    {
        // Touch and mouse y grow upward from the bottom, while GUI Rects grow downward from the
        // top, so y is flipped before the bounds test.
        Vector2 comPos = new Vector2(position.x, Screen.height - position.y);
        return steeringRect2.Contains(comPos);
    }
    int steeringTouchPoint;


////on down function for touches////
	 void OnDown( Vector2  touch  )
	    {
		  isMouseUp=false;
		  p1=touch;
		  // This is the wheel centre in bottom-origin screen coordinates, taken from the
		  // top-origin GUI rect.
		  angle1=GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2,Screen.height-sty-steeringRect.height/2),p1);
	     }
	////for getting the best angle for touch cordinates
	void OnDrag( Vector2  touch  ){
		 angle2=GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2,Screen.height-sty-steeringRect.height/2),touch);
		// The clamp runs before this call's delta is added, so total can briefly pass ±270. OnGUI
		// clamps it again before drawing.
		if(total>270)
		    total=270;
		
		if(total<-270)
			total=-270;
			
		// Casting to int drops movement smaller than a degree, down to no change at all.
		int deg1=(int)angle1;
		int deg2=(int)angle2;
			if(deg1!=deg2)
			{
				// A delta is applied only when both angles lie on the same side of the x axis.
				// Moves across 0 or across the ±180 wrap of atan2 are skipped, avoiding a jump of
				// nearly 360 degrees. For example, deg1 -10 and deg2 -20 add 10 to total.
				if(deg1<0 && deg2<0)
				{
					total = total + Mathf.Abs(deg2)-Mathf.Abs(deg1);
					carScript.steer=total/carScript.divider;
					
				}
				if(deg1>0 && deg2>0)
				{
					total = total + Mathf.Abs(deg1)-Mathf.Abs(deg2);
					carScript.steer=total/carScript.divider;
				}
				
				
				
				if(total>=prevtotal)
				{
					isClockwise=true;
				}
				else if(total<=prevtotal)
				{
					 isClockwise=false;
					
				}
				prevtotal=total;
				
			}
	angle1=angle2;
	p1=touch;
     }
	 //on up function for touches////
	    void OnUp()
	    {
		  angle1=angle2;
		  isMouseUp=true;
	     }
	////getting angle by atan2 function
	float GetAngleOfLineBetweenTwoPoints(Vector2  p1,Vector2  p2  ){
		 float  x=p2.x-p1.x;
		 float  y=p2.y-p1.y;
		return   (Mathf.Atan2(y,x)*Mathf.Rad2Deg);
	}
	
	
	
//the drawing of steering wheel
    void  OnGUI  (){
		if(transform!=null)
        {
	           if(total>270)
				  {total=270;}
				 
				  
				  if(total<-270)
				  {total=-270;}

            	
            	
              GUI.color =new Color32(255, 255, 255, 150);
	          GUI.depth = 2;
              GUI.color = new Color32(255, 255, 255, 255);
              // GUI rotation is clockwise for positive angles, around the centre of steeringRect.
              GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2, sty + steeringRect.height / 2));
              // The wheel is drawn only while steering is allowed, time remains and the game is
              // not paused.
              if (stopsteer)
              {
                  if (!TimeController.isTimeOver)
                  {
                      if (!TimeController.isGamePaused)
                          GUI.DrawTexture(steeringRect, texture_steering);
                  }
              }
        }
    }
	}

/****************** This class allows tha value of Class Utils in the %age and convert it into exact pixal values  ************/

public class Utils{
    
    public static float getX(float valX){
		// This scales from an 800-pixel-wide reference layout. getX(400) on a 1280-wide screen
		// gives 640. percX computes the same value.
		float temp=(valX/800)*100;
		return ((temp/100)*Screen.width);
	}
    public static float getY(float valY){
		// This scales from a 480-pixel-high reference layout. getY(240) on a 720-high screen gives
		// 360. percY computes the same value.
		float temp=(valY/480)*100;
		return ((temp/100)*Screen.height);
	}
    public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}
    public static float percX(float valX){
		float temp=(valX/800)*100;
		return ((temp/100)*Screen.width);
	}
    public static float percY(float valY){
		float temp=(valY/480)*100;
		return ((temp/100)*Screen.height);
	}
}
