/*
 * Wraps a widget-based touch target and switches its UIWidget, Collider and GameObject on or off
 * together. The widget, the collider and a GOID identity are looked up on first use and then
 * cached. When no collider exists, one is added through NGUITools. ActivateObject and
 * DeactivateObject are short forms of setting IsActive.
 */
using UnityEngine;

namespace EscapeEngine
{
    [RequireComponent(typeof(UIWidget))]
    public class TouchTonnelObject : MonoBehaviour
    {
        #region Private members
        
        private Collider _colliderComponent;
        private UIWidget _widgetComponent;
        #endregion
    	
        #region Public Members
        
        [HideInInspector, SerializeField]
        private Utilities.GOID.GOID _goid;
        #endregion
        
        #region Properties

        public virtual Collider ColliderComponent
        {
            get
            {
                if (_colliderComponent == null)
                {
                    _colliderComponent = gameObject.GetComponent<Collider>();
                    if (_colliderComponent == null)
                    {
                        // Adds a collider sized to the widget, then reads it back so the cache
                        // holds the new component.
                        NGUITools.AddWidgetCollider(gameObject);
                        _colliderComponent = gameObject.GetComponent<Collider>();
                    }
                }
                return _colliderComponent;
            }
        }
        
        public UIWidget WidgetComponent
        {
            get
            {
                if (_widgetComponent == null)
                {
                    _widgetComponent = gameObject.GetComponent<UIWidget>();
                }
                
                return _widgetComponent;
            }
        }
        
        public Utilities.GOID.GOID ID 
        {
            get
            {
                // The identity is rebuilt from this GameObject when it was never serialized or has
                // no name.
                if (_goid == null || string.IsNullOrEmpty(_goid.Name))
                {
                    _goid = new Utilities.GOID.GOID(gameObject);
                }

                return _goid;
            }
        }

        #endregion

        #region Public Members

        public bool IsActive
        {
            get
            {
                // Reads as active only when the widget, the collider and the GameObject are all
                // on.
                return WidgetComponent.enabled && ColliderComponent.enabled && gameObject.activeSelf;
            }
            set
            {   
                // The change depends only on the widget's enabled flag, so when the widget already
                // matches value, the collider and the GameObject are left as they are.
                if (WidgetComponent.enabled != value)
                {
                    WidgetComponent.enabled = value;
                    ColliderComponent.enabled = value;
                    gameObject.SetActive(value);
                }
            }
        }
        
        public void ActivateObject()
        {
            IsActive = true;
        }

        public void DeactivateObject()
        {
            IsActive = false;
        }
        #endregion
    }
}
