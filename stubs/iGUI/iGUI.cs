// A small replacement for the iGUI package: each element is a MonoBehaviour on an object of its own, named as the
// code-behind's field or handler. enabled shows an element, passive makes it ignore the user; the root lays the screen out
// and hands each element's events to the code-behind's <name>_<Event> handler.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
    public class iGUIElement : MonoBehaviour
    {
        public bool passive;
        internal iGUIRoot root;

        // What the user does to the element, sent to it by name.
        public void Click() { Raise("Click"); }
        public void ClickUp() { Raise("ClickUp"); }
        public void ValueChange() { Raise("ValueChange"); }
        public void DragEnd() { Raise("DragEnd"); }
        public void ListActivate() { Raise("ListActivate"); }
        public void Enable() { Raise("Enable"); }

        void Raise(string evt)
        {
            if (enabled && !passive)
                root.gameObject.SendMessage(gameObject.name + "_" + evt, this);
        }
    }

    public class iGUIContainer : iGUIElement { }

    public class iGUIRoot : iGUIContainer
    {
        public string[] hiddenAtStart = new string[0];
        public List<iGUIElement> elements = new List<iGUIElement>();
        bool initialized;

        // An element for each iGUI field of the code-behind on this object, set into that field,
        // and for each <name>_<Event> handler that takes an element.
        public void Start()
        {
            foreach (Component code in gameObject.GetComponents(typeof(MonoBehaviour)))
            {
                foreach (FieldInfo field in code.GetType().GetFields())
                    if (typeof(iGUIElement).IsAssignableFrom(field.FieldType))
                        field.SetValue(code, Element(field.Name, field.FieldType));
                foreach (MethodInfo handler in code.GetType().GetMethods())
                {
                    ParameterInfo[] parameters = handler.GetParameters();
                    if (parameters.Length == 1 && typeof(iGUIElement).IsAssignableFrom(parameters[0].ParameterType) && handler.Name.Contains("_"))
                        Element(handler.Name.Substring(0, handler.Name.LastIndexOf('_')), parameters[0].ParameterType);
                }
            }
        }

        iGUIElement Element(string name, Type type)
        {
            iGUIElement element = elements.Find(each => each.gameObject.name == name);
            if (element != null)
                return element;
            element = type == typeof(iGUIRoot) ? this : (iGUIElement)new GameObject(name).AddComponent(type);
            element.root = this;
            element.enabled = Array.IndexOf(hiddenAtStart, name) < 0;
            elements.Add(element);
            return element;
        }

        // On the first frame, after the Start calls, each element's <name>_Init.
        public void Update()
        {
            if (initialized)
                return;
            initialized = true;
            foreach (iGUIElement element in elements)
                gameObject.SendMessage(element.gameObject.name + "_Init", element);
        }
    }

    public class iGUIWindow : iGUIContainer { }
    public class iGUIPanel : iGUIContainer { }
    public class iGUIButton : iGUIElement { }
    public class iGUIImage : iGUIElement { }
    public class iGUILabel : iGUIElement { }
    public class iGUITextfield : iGUIElement { }
    public class iGUIDropDownList : iGUIElement { public int selectedIndex; }
    public class iGUISwitch : iGUIElement { public bool value; }
    public class iGUIFloatHorizontalSlider : iGUIElement { public float value; }
    public class iGUIIntHorizontalSlider : iGUIElement { }
    public class iGUIIntVerticalSlider : iGUIElement { }
    public class iGUIProgressBar : iGUIElement { }
    public class iGUISlideShow : iGUIElement { }
    public class iGUICountdown : iGUIElement { }
    public class iGUIClock : iGUIElement { }
    public class iGUIGauge : iGUIElement { }
    public class iGUILoadingIndicator : iGUIElement { }
}
