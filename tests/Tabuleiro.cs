using System.Collections.Generic;
using UnityEngine;

// The board as a player sees it: the drops by indice, the colour of each, and the drags that mix and link them.
public static class Tabuleiro
{
	public static CorScript Pingo(int indice)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Pingo"))
			if (go.name == "Cor(Clone)" && go.GetComponent(typeof(CorScript)) is CorScript c && c.indice == indice) return c;
		return null;
	}

	public static int[] Cores()
	{
		// Slot 0 stays unused, drops are numbered 1 to 36, and -1 marks a place with no drop.
		int[] cores = new int[37];
		for (int i = 1; i <= 36; i++) cores[i] = Pingo(i) ? Pingo(i).cor : -1;
		return cores;
	}

	public static IEnumerable<int> Vizinhos(int i)
	{
		// The board is 6x6, row by row from 1. For example, 8 sits at row 1, column 1, with
		// neighbours 7, 9, 2 and 14.
		int linha = (i - 1) / 6, coluna = (i - 1) % 6;
		if (coluna > 0) yield return i - 1;
		if (coluna < 5) yield return i + 1;
		if (linha > 0) yield return i - 6;
		if (linha < 5) yield return i + 6;
	}

	// The first pair of neighbours with the two base colours, as a player would find it.
	public static int[] ParParaMisturar()
	{
		int[] cores = Cores();
		for (int a = 1; a <= 36; a++)
			foreach (int b in Vizinhos(a))
				if (cores[a] < 2 && cores[b] < 2 && cores[a] != cores[b]) return new[] { a, b };
		return null;
	}

	// The drops of the path turned into colour 2 (as the colour power-up does), then the drag that links them.
	public static IEnumerable<string> Corrente(params int[] caminho)
	{
		// This runs only when the reader reaches the drag, so the colours change at that moment of
		// the game.
		foreach (int i in caminho) if (Pingo(i).cor != 2) Pingo(i).MudaCorPU(2);
		yield return "drag " + string.Join(" ", caminho);
	}

	public static Principal Principal() { return Sessao.Script<Principal>("Main"); }
}
