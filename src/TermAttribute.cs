/*
 * A field attribute that carries a term string for property drawers.
 */
using UnityEngine;

public class TermAttribute : PropertyAttribute {

    public string term;

    public TermAttribute() {
            
    }
}
