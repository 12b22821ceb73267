/*
 * Collects the children of the scene object named "Enemy" as levels, shows only the one matching
 * UserEmpty.level and caches it as the selected level. Start must run initLevelUser before
 * setLevelVisiable, because setLevelVisiable reads the list's Count. isEndHeartEnemy reports a
 * level as finished once its object has no children left. resetLevel and initChildLevel reapply
 * visibility and selection after UserEmpty.level changes, and DestroyEnemy removes every collected
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Children of "Enemy" in hierarchy order; stays null if no such object is found.
    /// </summary>
    ArrayList _managerLevel; //managerList childLevel
    GameObject _levelSelect;
    bool isEndHeart;
        
    void Start()
    {
        isEndHeart = false;
        initLevelUser();
        setLevelVisiable();
        _levelSelect = getLevelSelect();
        
    }

    void Update()
    {
      
    }

    public bool isEndHeartEnemy()
    {
        bool isEnd = false;

        // Re-resolved on each call so the answer follows the current UserEmpty.level.
        _levelSelect = getLevelSelect();
        if (_levelSelect != null)
        {
            // With level 2, child index 1 is checked and this returns true once all its children
            // are gone; a null selection returns false.
            if (_levelSelect.transform.childCount <= 0)
            {
                isEnd = true;
            }
        }
        return isEnd;  
    }

    public void resetLevel()
    {
        isEndHeart = false;
        _levelSelect = null;
        initChildLevel();
    }

    public void DestroyEnemy()
    {
        StartCoroutine(destroy(1));
    }

    IEnumerator destroy(float seconds)
    {
        if (_managerLevel != null)
        {
            // Each entry was checked as non-null before Destroy, so entries already destroyed are
            // skipped.
            foreach (GameObject g in _managerLevel)
            {
                if (g != null)
                {
                    Destroy(g);
                }
            }
        }
        // The wait comes after the loop, so destruction is not delayed.
        yield return new WaitForSeconds(seconds);
    }

    void initLevelUser()
    {
        GameObject managerLevel = GameObject.Find("Enemy");
        if(managerLevel != null)
        {
            int leng = managerLevel.transform.childCount;
            Debug.Log("lengLevel: " + leng);
            _managerLevel = new ArrayList();
            for (int i = 0; i < leng; i++)
            {
                GameObject levelchild = managerLevel.transform.GetChild(i).gameObject;
                _managerLevel.Add(levelchild);
            }
        }
        
    }

    public void setLevelVisiable()
    {
        int leng = _managerLevel.Count;
        for (int i = 0; i < leng; i++)
        {
            // Level 1 shows index 0 and hides the rest; a level outside 1 to Count hides every
            // entry.
            if (i == (UserEmpty.level - 1))
            {
                GameObject obj = (GameObject)_managerLevel[i];
                obj.SetActive(true);
            }
            else
            {
                GameObject obj = (GameObject)_managerLevel[i];
                obj.SetActive(false);
            }
        }
    }

    GameObject getLevelSelect()
    {
        if(_managerLevel != null)
        {
            int leng = _managerLevel.Count;
            GameObject levelSelect = null;
            for (int i = 0; i < leng; i++)
            {
                if (i == (UserEmpty.level - 1))
                {
                    // Only the entry at index UserEmpty.level - 1 is kept, or null if there is
                    // none.
                    levelSelect = (GameObject)_managerLevel[i];
                }
            }
            return levelSelect;
        }
        else
        {
            return null;
        }
    }

    public void initChildLevel()
    {
       setLevelVisiable();
        _levelSelect = getLevelSelect();
    }
}
