namespace Eltanix.UI.UpgradeShop
{
   using System.Collections.Generic;
   using UnityEngine;
   using UnityEngine.UI;

   /// <summary>
   /// Component that is attached to a GameObject that is used to swap between pages of upgrades in the upgrade shop.
   /// </summary>
   [AddComponentMenu("Ben 10/UI/Upgrade Shop/Upgrade Pager")]
   public class StorePager : MonoBehaviour
   {
      [SerializeField, Tooltip( "List of GameObjects to page between" )]
      private List<GameObject> m_pages = null;
      [SerializeField, Tooltip( "The Button that will page left when pressed" )]
      private Button m_pageLeft = null;
      [SerializeField, Tooltip( "The Button that will page right when pressed" )]
      private Button m_pageRight = null;

      private int m_currentIndex;

      /// <summary>
      /// Called on start-up
      /// </summary>
      private void Awake()
      {
         // Start on the first page
         this.m_currentIndex = 0;

         // Disable the left-arrow button if we start at the first page
         this.m_pageLeft.interactable = (this.m_currentIndex > 0);
         this.m_pageRight.interactable = (this.m_currentIndex < m_pages.Count - 1);
      }

      /// <summary>
      /// Called once before the first execution of Update after the MonoBehaviour is created.
      /// </summary>
      private void Start()
      {
         this.m_pageLeft.onClick.AddListener( PageLeft );
         this.m_pageRight.onClick.AddListener( PageRight );
      }

      /// <summary>
      /// Called on destruction.
      /// </summary>
      private void OnDestroy()
      {
         this.m_pageLeft.onClick.RemoveListener( PageLeft );
         this.m_pageRight.onClick.RemoveListener( PageRight );
      }

      /// <summary>
      /// Page left a index in the store pager.
      /// </summary>
      public void PageLeft()
      {
         int oldIndex = this.m_currentIndex;
         this.m_currentIndex = Mathf.Max( m_currentIndex - 1, 0 );
         int newIndex = this.m_currentIndex;

         // Toggle GameObjects
         this.m_pages[oldIndex].SetActive( false );
         this.m_pages[newIndex].SetActive( true );

         this.m_pageLeft.interactable = (this.m_currentIndex > 0);
         this.m_pageRight.interactable = (this.m_currentIndex < m_pages.Count-1);
      }

      /// <summary>
      /// Page right in the store pager.
      /// </summary>
      public void PageRight()
      {
         int oldIndex = this.m_currentIndex;
         this.m_currentIndex = Mathf.Min( m_currentIndex + 1, m_pages.Count - 1 );
         int newIndex = this.m_currentIndex;

         // Toggle GameObjects
         this.m_pages[oldIndex].SetActive( false );
         this.m_pages[newIndex].SetActive( true );

         this.m_pageLeft.interactable = (this.m_currentIndex > 0);
         this.m_pageRight.interactable = (this.m_currentIndex < m_pages.Count - 1);
      }
   }
}
