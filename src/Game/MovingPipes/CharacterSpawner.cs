/*
 * Collects every Character in the scene at Awake, reorders them with Shuffle and hides them all.
 * InstantiateCharacters then reveals the first amount of that list and records them in
 * SpawnedCharacters. It only activates existing objects, so amount must not exceed the number of
 * characters found.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.MovingPipes
{
    public class CharacterSpawner : MonoBehaviour
    {
        private List<Character> spawnedCharacters = new List<Character>();
        private List<Character> characters;
        public List<Character> SpawnedCharacters { get { return spawnedCharacters; } }
        
        public void Awake()
        {
            characters = FindObjectsOfType<Character>().ToList();
            characters.Shuffle();
            characters.ForEach(c => c.gameObject.SetActive(false));
        }

        public void InstantiateCharacters(int amount)
        {
            for(var i = 0; i < amount; i++)
            {
                characters[i].gameObject.SetActive(true);
                spawnedCharacters.Add(characters[i]);
            }
        }
    }
}
