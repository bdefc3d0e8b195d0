// Stand-in for the Unity engine (not the real Unity): the loaded scene, the frame loop, Awake/Main/Start/Update/OnGUI,
// coroutines, Invoke, Destroy, mouse messages and scene loading. Only what the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Motor
	{
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static List<MonoBehaviour> semStart = new List<MonoBehaviour>();
		internal static List<Coroutine> rotinas = new List<Coroutine>();
		internal static List<Chamada> chamadas = new List<Chamada>();
		internal static List<Object> destruir = new List<Object>();
		internal static int quadro;
		internal static double tempo;
		internal static float passo = 1f / 60;
		internal static string cenaPedida;
		internal static bool saiu;
		internal static bool construindo;
		internal static Action<string> construtorDeCena;
		static GameObject pressionado;

		internal class Chamada
		{
			public MonoBehaviour dono;
			public string nome;
			public double quando;
			public float repete;
			public int quadroCriado;
		}

		// Loads a scene: everything of the old one goes, the host builds the new one, then Awake and Main run.
		internal static void CarregaCena(string nome)
		{
			foreach (GameObject go in objetos.ToArray()) go.Destroi();
			objetos.Clear();
			semStart.Clear();
			rotinas.Clear();
			chamadas.Clear();
			destruir.Clear();
			pressionado = null;
			cenaPedida = null;
			construindo = true;
			try { construtorDeCena(nome); }
			finally { construindo = false; }
			List<MonoBehaviour> novos = new List<MonoBehaviour>();
			foreach (GameObject go in objetos.ToArray())
				foreach (Component c in go.componentes)
					if (c is MonoBehaviour mb) novos.Add(mb);
			foreach (MonoBehaviour mb in novos) Envia(mb, "Awake");
			foreach (MonoBehaviour mb in novos) Envia(mb, "Main");
			semStart.AddRange(novos);
		}

		// A component added while the game runs (Instantiate): Awake and Main at once, Start on the next frame.
		internal static void Desperta(MonoBehaviour mb)
		{
			if (construindo) return;
			Envia(mb, "Awake");
			Envia(mb, "Main");
			semStart.Add(mb);
		}

		internal static void Quadro()
		{
			quadro++;
			// Time advances by a fixed step of one over Application.targetFrameRate, or 1/60 when
			// that is not positive, so 30 gives about 0.0333 s a frame; Unity's deltaTime is the
			// measured length of the frame instead.
			passo = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			tempo += passo;

			MonoBehaviour[] paraIniciar = semStart.ToArray();
			semStart.Clear();
			foreach (MonoBehaviour mb in paraIniciar)
			{
				if (!mb) continue;
				mb.iniciado = true;
				Envia(mb, "Start");
			}

			EventosDoMouse();

			// Every started script still alive gets Update, since nothing here has an enabled
			// flag, unlike Unity, which skips Update on a disabled behaviour.
			foreach (MonoBehaviour mb in Vivos()) if (mb.iniciado) Envia(mb, "Update");

			ProcessaRotinas(false);
			ProcessaChamadas();

			foreach (MonoBehaviour mb in Vivos()) if (mb.iniciado) Envia(mb, "OnGUI");

			ProcessaRotinas(true);

			foreach (Object o in destruir.ToArray()) o.Destroi();
			destruir.Clear();

			Input.FimDoQuadro();
			if (cenaPedida != null) CarregaCena(cenaPedida);
		}

		static List<MonoBehaviour> Vivos()
		{
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject go in objetos.ToArray())
				foreach (Component c in go.componentes.ToArray())
					if (c is MonoBehaviour mb && !mb.destruido) lista.Add(mb);
			return lista;
		}

		static void EventosDoMouse()
		{
			// The object under the pointer is whichever one the host puts in Input.sobODedo, not
			// one found by a ray from the camera as in Unity; it still needs an enabled Collider
			// to get OnMouseDown or OnMouseUpAsButton.
			GameObject sob = Input.sobODedo;
			bool comCollider = sob && sob.GetComponent(typeof(Collider)) is Collider col && col.enabled;
			if (Input.GetMouseButtonDown(0))
			{
				pressionado = comCollider ? sob : null;
				if (pressionado) foreach (Component c in pressionado.componentes.ToArray()) if (c is MonoBehaviour mb) Envia(mb, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0))
			{
				if (pressionado && comCollider && sob == pressionado)
					foreach (Component c in pressionado.componentes.ToArray()) if (c is MonoBehaviour mb) Envia(mb, "OnMouseUpAsButton");
				pressionado = null;
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Metodo(Type tipo, string nome)
		{
			if (metodos.TryGetValue((tipo, nome), out MethodInfo m)) return m;
			for (Type t = tipo; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			metodos[(tipo, nome)] = m;
			return m;
		}

		// Calls a message by name; one that returns IEnumerator runs as a coroutine. An exception is printed.
		internal static object Envia(MonoBehaviour mb, string nome)
		{
			MethodInfo m = Metodo(mb.GetType(), nome);
			if (m == null) return null;
			object r;
			try { r = m.Invoke(mb, null); }
			catch (TargetInvocationException e) { Erro(e.InnerException); return null; }
			if (r is IEnumerator it) return Inicia(mb, it);
			return r;
		}

		internal static void Erro(Exception e)
		{
			string onde = e.TargetSite != null ? " (at " + e.TargetSite.DeclaringType?.FullName + "." + e.TargetSite.Name + ")" : "";
			Debug.Escreve("Error: " + e.GetType().Name + ": " + e.Message + onde);
		}

		internal static Coroutine Inicia(MonoBehaviour dono, IEnumerator it)
		{
			Coroutine r = new Coroutine { dono = dono, rotina = it };
			rotinas.Add(r);
			Avanca(r);
			return r;
		}

		static void Avanca(Coroutine r)
		{
			r.espera = Coroutine.Espera.Nada;
			try
			{
				if (!r.rotina.MoveNext()) { r.terminou = true; return; }
			}
			catch (Exception e) { Erro(e); r.terminou = true; return; }
			object atual = r.rotina.Current;
			r.quadroDaEspera = quadro;
			if (atual is WaitForSeconds w) { r.espera = Coroutine.Espera.Tempo; r.ate = tempo + w.segundos - 1e-6; }
			else if (atual is WaitForEndOfFrame) r.espera = Coroutine.Espera.FimDoQuadro;
			else if (atual is Coroutine c) { r.espera = Coroutine.Espera.Filha; r.filha = c; }
			else if (atual is IEnumerator e) { r.espera = Coroutine.Espera.Filha; r.filha = Inicia(r.dono, e); }
			else r.espera = Coroutine.Espera.Quadro;
		}

		static void ProcessaRotinas(bool fimDoQuadro)
		{
			for (int i = 0; i < rotinas.Count; i++)
			{
				Coroutine r = rotinas[i];
				if (r.terminou) continue;
				if (!r.dono) { r.terminou = true; continue; }
				bool pronta;
				switch (r.espera)
				{
					case Coroutine.Espera.FimDoQuadro: pronta = fimDoQuadro; break;
					case Coroutine.Espera.Quadro: pronta = !fimDoQuadro && quadro > r.quadroDaEspera; break;
					case Coroutine.Espera.Tempo: pronta = !fimDoQuadro && quadro > r.quadroDaEspera && tempo >= r.ate; break;
					case Coroutine.Espera.Filha: pronta = r.filha.terminou; break;
					default: pronta = false; break;
				}
				if (pronta) Avanca(r);
			}
			rotinas.RemoveAll(r => r.terminou);
		}

		internal static void Agenda(MonoBehaviour dono, string nome, float atraso, float repete)
		{
			chamadas.Add(new Chamada { dono = dono, nome = nome, quando = tempo + atraso - 1e-6, repete = repete, quadroCriado = quadro });
		}

		internal static void Cancela(MonoBehaviour dono, string nome)
		{
			chamadas.RemoveAll(c => c.dono == dono && (nome == null || c.nome == nome));
		}

		static void ProcessaChamadas()
		{
			foreach (Chamada c in chamadas.ToArray())
			{
				if (!chamadas.Contains(c) || quadro <= c.quadroCriado || tempo < c.quando) continue;
				if (!c.dono) { chamadas.Remove(c); continue; }
				if (c.repete > 0) c.quando += c.repete; else chamadas.Remove(c);
				Envia(c.dono, c.nome);
			}
		}

		// A prefab is an asset: out of the scene, no Awake or Start, only cloned by Instantiate.
		internal static void TornaPrefab(GameObject go) { objetos.Remove(go); }

		internal static void Destroi(Object o)
		{
			if (o != null && !destruir.Contains(o)) destruir.Add(o);
		}
	}
}
