using UnityEngine;
	
/// <summary>
/// Circle with centre and radius.
/// </summary>
public class SharpCircle  {
    public Vector2 center;
    public float radius;
}

public class Transform2D  {
    public Vector2 p;
    public float q;
}

public class Collide2D : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
	}
	
    public bool collideCircles( SharpCircle c1,  SharpCircle c2) {
        // Length returns the squared distance, so it is compared with the squared radius sum. For
        // example, radii 2 and 3 touch when the squared distance is at most 25.
        return Length(c1.center, c2.center) <= (c1.radius + c2.radius) * (c1.radius + c2.radius) ? true : false;
    }

    public void collidePolygonAndCircle() {
    }
    
    
    //--------------test---------------------------
    
    public static bool  circleTestCollide( SharpCircle c1 ,   SharpCircle c2) {
        // As collideCircles: the squared distance against the squared radius sum.
        return Length(c1.center, c2.center) <= (c1.radius + c2.radius) * (c1.radius + c2.radius) ? true : false;
    }
	
    /// <summary>
    /// Returns the squared distance, with no square root taken.
    /// </summary>
    public static float  Length( Vector2 p1,  Vector2 p2) {
        float x = p2.x - p1.x;
        float y = p2.y - p1.y;
        
        return (x* x + y*y);
    }
    
    
    
    public void collide2DTest(){
    	
    }
	
}
