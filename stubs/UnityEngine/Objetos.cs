// Stand-in for the Unity engine (not the real Unity): objects, components and assets, with only the members
// that the game's scripts call. Fonts, textures and materials are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nome = "";
		internal bool destruido;

		public virtual string name { get { return nome; } set { nome = value; } }

		/// <summary>
		/// Only this conversion treats a destroyed object as gone: == and != are not overloaded
		/// here, so a destroyed object still compares unequal to null, unlike Unity, where it
		/// compares equal.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destruido; }

		internal virtual void Destroi() { destruido = true; }

		internal Object Copia() { return (Object)MemberwiseClone(); }

		// Destroy takes effect at the end of the frame.
		public static void Destroy(Object o) { Motor.Destroi(o); }

		// Clones a GameObject with copies of its components (a material of its own); Awake at once, Start next frame.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject orig = original as GameObject ?? ((Component)original).gameObject;
			GameObject novo = new GameObject(orig.name + "(Clone)");
			novo.tag = orig.tag;
			novo.transform.position = position;
			novo.transform.rotation = rotation;
			novo.transform.localScale = orig.transform.localScale;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component c in orig.componentes)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private ones too, and shares arrays, lists
				// and other referenced objects with the original, whereas Unity's Instantiate
				// carries over only serialized fields and gives the clone its own serialized
				// arrays and lists.
				Component copia = (Component)c.Copia();
				copia.gameObject = novo;
				if (copia is Renderer r && r.materialProprio != null) r.materialProprio = new Material(r.materialProprio);
				if (copia is MonoBehaviour mb) { mb.iniciado = false; scripts.Add(mb); }
				novo.componentes.Add(copia);
			}
			foreach (MonoBehaviour mb in scripts) Motor.Desperta(mb);
			// The new GameObject is returned even when a component was passed in, unlike Unity,
			// which then returns the clone's matching component; no child objects are cloned, as
			// Transform has no parent or children here.
			return novo;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			Motor.objetos.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in componentes) if (type.IsInstanceOfType(c) && !c.destruido) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component[] GetComponents(Type type)
		{
			return componentes.FindAll(c => type.IsInstanceOfType(c) && !c.destruido).ToArray();
		}

		// Adding a component fills its null serializable fields as Unity's serializer does.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			PreencheSerializaveis(c);
			componentes.Add(c);
			if (c is MonoBehaviour mb) Motor.Desperta(mb);
			return c;
		}

		static void PreencheSerializaveis(object c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsAbstract)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Motor.objetos) if (!go.destruido && go.name == name) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Motor.objetos.FindAll(go => !go.destruido && go.tag == tag).ToArray();
		}

		internal override void Destroi()
		{
			base.Destroi();
			foreach (Component c in componentes) c.destruido = true;
			Motor.objetos.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal override void Destroi()
		{
			base.Destroi();
			gameObject.componentes.Remove(this);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); } set { eulerAngles = value.euler; } }
		/// <summary>
		/// The angles are added straight to eulerAngles and never wrapped, so they can pass 360,
		/// unlike Unity, which composes the rotation in local space and reads eulerAngles back
		/// between 0 and 360.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool iniciado;

		public Coroutine StartCoroutine(IEnumerator routine) { return Motor.Inicia(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Motor.Inicia(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return Motor.Envia(this, methodName) as Coroutine; }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Motor.Agenda(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Motor.Cancela(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		internal Material materialProprio = new Material();
		// A material set here becomes the renderer's own copy, as Unity's renderer.material does.
		public Material material { get { return materialProprio; } set { materialProprio = value == null ? null : new Material(value); } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> valores = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { valores[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing is heard and isPlaying stays true until Stop, whereas Unity clears it when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent(typeof(Camera)) is Camera c) return c;
				return null;
			}
		}

		// A 60 degree perspective camera looking down +z.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float dz = Math.Max(position.z - p.z, 0.0001f);
			float escala = Screen.height / (2f * dz * (float)Math.Tan(Math.PI / 6));
			return new Vector3(Screen.width / 2f + (position.x - p.x) * escala, Screen.height / 2f + (position.y - p.y) * escala, dz);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float escala = Screen.height / (2f * (float)Math.Tan(Math.PI / 6));
			Vector3 direcao = new Vector3((position.x - Screen.width / 2f) / escala, (position.y - Screen.height / 2f) / escala, 1);
			return new Ray(transform.position, direcao);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Dictionary<string, Texture> texturas = new Dictionary<string, Texture>();
		internal Dictionary<string, Vector2> deslocamentos = new Dictionary<string, Vector2>();
		internal Dictionary<string, Vector2> escalas = new Dictionary<string, Vector2>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			texturas = new Dictionary<string, Texture>(source.texturas);
			deslocamentos = new Dictionary<string, Vector2>(source.deslocamentos);
			escalas = new Dictionary<string, Vector2>(source.escalas);
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex") mainTexture = texture; else texturas[propertyName] = texture;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { deslocamentos[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { escalas[propertyName] = scale; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal enum Espera { Nada, Quadro, Tempo, FimDoQuadro, Filha }
		internal MonoBehaviour dono;
		internal IEnumerator rotina;
		internal Espera espera;
		internal int quadroDaEspera;
		internal double ate;
		internal Coroutine filha;
		internal bool terminou;
	}
}
