// Stand-in for the Unity engine: only the UnityEngine members that the scripts, the example and the tests call.
// No engine runs here; the example plays the engine's part by delivering messages through GameObject.SendMessage.
using System.Collections.Generic;

namespace UnityEngine {
	public class HideInInspector : System.Attribute {}

	public class GameObject {
		List<Component> components=new List<Component>();
		public Transform transform;

		public GameObject(){
			transform=AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new(){
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components){
				if(component is T){
					return (T)component;
				}
			}
			return null;
		}

		// Calls the method of that name on every script of this object, as the engine delivers Awake, OnEnable, Start and Update.
		public void SendMessage(string methodName){
			foreach(Component component in components.ToArray()){
				var method=component.GetType().GetMethod(methodName,System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic);
				if(component is MonoBehaviour && method!=null){
					method.Invoke(component,null);
				}
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform{get{return gameObject.transform;}}
		public Renderer renderer{get{return GetComponent<Renderer>();}}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale=new Vector3(1,1,1);
		public Quaternion localRotation;

		// Rotation is left out: parents only move and scale their children.
		public Vector3 position{get{return parent==null?localPosition:parent.position+Vector3.Scale(parent.lossyScale,localPosition);}}
		public Vector3 lossyScale{get{return parent==null?localScale:Vector3.Scale(parent.lossyScale,localScale);}}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero=new Vector3(0,0,0);

		public Vector3(float x, float y, float z){
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public float magnitude{get{return (float)System.Math.Sqrt(x*x+y*y+z*z);}}

		public static Vector3 Scale(Vector3 a, Vector3 b){
			return new Vector3(a.x*b.x,a.y*b.y,a.z*b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}

		public override string ToString(){
			return string.Format(System.Globalization.CultureInfo.InvariantCulture,"({0:F2}, {1:F2}, {2:F2})",x,y,z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w){
			this.x=x;
			this.y=y;
			this.z=z;
			this.w=w;
		}
	}

	// Keeps the Euler angles it was made from; the default value is no rotation.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler){
			return new Quaternion{eulerAngles=euler};
		}
	}

	public static class Mathf {
		public static float Min(float a, float b){
			return a<b?a:b;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random=new System.Random();

		public static float Range(float min, float max){
			return min+(max-min)*(float)random.NextDouble();
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Sprite {
		public Bounds bounds;
	}

	public class Material {
		Dictionary<string,Vector4> vectors=new Dictionary<string,Vector4>();

		public void SetVector(string name, Vector4 value){
			vectors[name]=value;
		}

		public Vector4 GetVector(string name){
			Vector4 value;
			vectors.TryGetValue(name,out value);
			return value;
		}
	}

	public abstract class Renderer : Component {
		public bool enabled=true;
		public Material material=new Material();
		public abstract Bounds bounds{get;}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;

		// World-space bounds: the sprite's size times the object's lossy scale.
		public override Bounds bounds{get{return new Bounds{size=Vector3.Scale(sprite.bounds.size,transform.lossyScale)};}}
	}

	public class Camera : Component {
		public float orthographicSize, aspect;
	}

	public class AudioClip {}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;

		public void Play(){
			isPlaying=clip!=null;
		}
	}

	public class TextMesh : Component {}
}
