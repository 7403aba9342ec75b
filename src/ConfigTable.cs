/*
 * Loads a CSV text asset once in the constructor and serves cells by row index or by id, together
 * with a column name. The int and float getters parse the same strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// A config table read from Resources/Config/<name>.csv: first line the column names, first column the id.
public class ConfigTable
{
    string[] m_cols;
    List<string[]> m_rows = new List<string[]>();

    public ConfigTable(string name)
    {
        // Splitting on both CR and LF and dropping empty entries means blank lines and CRLF
        // endings produce no empty rows.
        string[] lines = (Resources.Load("Config/" + name) as TextAsset).text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        // The header is kept apart, so row 0 of m_rows is the first data line.
        m_cols = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
            m_rows.Add(lines[i].Split(','));
    }

    public int num()
    {
        return m_rows.Count;
    }

    public string get(int row, string col)
    {
        // An unknown column name gives index -1, which throws on the array access.
        return m_rows[row][Array.IndexOf(m_cols, col)];
    }

    public int getInt(int row, string col)
    {
        return int.Parse(get(row, col));
    }

    public float getFloat(int row, string col)
    {
        return float.Parse(get(row, col));
    }

    public string getById(string id, string col)
    {
        // Ids match the first column as exact strings, and an absent id gives row -1, which makes
        // get throw.
        return get(m_rows.FindIndex(r => r[0] == id), col);
    }

    public int getIntById(string id, string col)
    {
        return int.Parse(getById(id, col));
    }

    public float getFloatById(string id, string col)
    {
        return float.Parse(getById(id, col));
    }
}
