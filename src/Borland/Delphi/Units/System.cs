/*
 * Holds the Delphi-style runtime state shared by the program: month-length tables, the encoding
 * and thread captured at startup, and a cache that maps each CLR type to a class-helper object.
 * The static constructor fills MonthDays and then calls InitializeSystem, so everything it sets is
 * ready once the class is first touched; other units force this with RunClassConstructor.
 * GetMetaOf and GetMetaType resolve helpers lazily, walking up the base-type chain and caching
 * results in MetaTypeMap. CompareStrings and StringLength treat a null string as empty.
 */
using System;
using System.Collections;
using Borland.Delphi;

namespace Borland.Delphi.Units {

    public sealed class @System {

        public readonly static ushort[][] MonthDays;
        public static int RandSeed = 0;
        public static global::System.Text.Encoding AnsiEncoding;
        public static Object MetaHelper;
        public static TVCLFreeNotify VCLFreeNotify;
        public static TVCLGetClassName VCLGetClassName;
        public static bool TraditionalClassNames = false;
        public static IProxySystemSupport ProxySystemSupport = 
            null;
        internal static global::System.Threading.Thread MainThread;
        internal static int LastRandSeed = -1;
        /// <summary>
        /// Cache from RuntimeTypeHandle to helper object; created on first use by InitMetaTypeMap
        /// and filled only by GetMetaType.
        /// </summary>
        internal static Hashtable MetaTypeMap;
        [ThreadStatic()]
        public static Object ThreadState;
        internal static Hashtable MethodMaps;
        internal static _FinalizeHandler OnProcessExit;
        static System() {
            // Row 0 gives February 28 days and row 1 gives it 29; every other month is the same in
            // both rows.
            MonthDays = new ushort[][] {
                    new ushort[] {
                            31,
                            28,
                            31,
                            30,
                            31,
                            30,
                            31,
                            31,
                            30,
                            31,
                            30,
                            31},
                    new ushort[] {
                            31,
                            29,
                            31,
                            30,
                            31,
                            30,
                            31,
                            31,
                            30,
                            31,
                            30,
                            31}};
            InitializeSystem();
        }
        internal static void InitMetaTypeMap() {
            if ((MetaTypeMap == null)) {
                MetaTypeMap = new Hashtable();
            }
        }
        /// <summary>
        /// Checks the cache first. On a miss it uses the type itself if it derives from
        /// TClassHelperBase, else a nested type named with the type's name plus "Meta" (for
        /// TWinForm, TWinFormMeta), and reads that type's static Instance field. Without such a
        /// nested type it resolves the base type's helper recursively, stopping at a type whose
        /// BaseType is null.
        /// </summary>
        public static Borland.Delphi.TClassHelperBase GetMetaType(global::System.RuntimeTypeHandle ATypeHandle) {
            InitMetaTypeMap();
            Borland.Delphi.TClassHelperBase result;
            result = (MetaTypeMap[ATypeHandle] as Borland.Delphi.TClassHelperBase);
            if ((result == null)) {
                global::System.Type type;
                type = global::System.Type.GetTypeFromHandle(ATypeHandle);
                global::System.Type metaType;
                metaType = type;
                if ((metaType.IsSubclassOf(typeof(Borland.Delphi.TClassHelperBase)) == false)) {
                    metaType = metaType.GetNestedType((metaType.Name + "Meta"), global::System.Reflection.BindingFlags.Public
                                    | global::System.Reflection.BindingFlags.NonPublic);
                }
                if ((metaType != null)) {
                    result = (metaType.GetField("Instance").GetValue(null) as Borland.Delphi.TClassHelperBase);
                }
                else {
                    metaType = type.BaseType;
                    if ((metaType != null)) {
                        Borland.Delphi.TClassHelperBase baseClassHelper;
                        baseClassHelper = GetMetaType(metaType.TypeHandle);
                        metaType = baseClassHelper.GetType();
                        // IsSubclassOf is false for TClassHelperBase itself, so a base helper of
                        // exactly that class falls through to the plain helper below; a derived
                        // helper class with a parameterless constructor gets a new instance
                        // retargeted to ATypeHandle.
                        if ((metaType.IsSubclassOf(typeof(Borland.Delphi.TClassHelperBase)) == true)) {
                            global::System.Reflection.ConstructorInfo constructor;
                            constructor = metaType.GetConstructor(global::System.Type.EmptyTypes);
                            if ((constructor != null)) {
                                result = (constructor.Invoke(null) as Borland.Delphi.TClassHelperBase);
                                result.SetInstanceType(ATypeHandle);
                            }
                        }
                    }
                    if ((result == null)) {
                        result = new Borland.Delphi.TClassHelperBase(ATypeHandle);
                    }
                }
                // Stored so that later calls for the same handle return this same helper object.
                MetaTypeMap.Add(ATypeHandle, result);
            }
            return result;
        }
        /// <summary>
        /// Null maps to null and a helper object maps to itself; anything else goes through
        /// GetMetaType with its runtime type's handle.
        /// </summary>
        public static Borland.Delphi.TClassHelperBase GetMetaOf(Object Obj) {
            Borland.Delphi.TClassHelperBase result;
            if ((Obj == null)) {
                result = null;
            }
            else {
                if ((Obj is Borland.Delphi.TClassHelperBase)) {
                    result = (Obj as Borland.Delphi.TClassHelperBase);
                }
                else {
                    result = GetMetaType(global::System.Type.GetTypeHandle(Obj));
                }
            }
            return result;
        }
        /// <summary>
        /// Takes the first element of GetFields() on the object's runtime type and unboxes its
        /// value as int; this throws when the type has no public fields or that value is not an
        /// int.
        /// </summary>
        internal static int GetMessageID(Object Obj) {
            global::System.Reflection.FieldInfo fieldInfo;
            fieldInfo = Obj.GetType().GetFields()[0];
            return ((int)(fieldInfo.GetValue(Obj)));
        }
        public static int StringLength(string Dest) {
            int result;
            result = 0;
            if ((Dest != null)) {
                result = Dest.Length;
            }
            return result;
        }
        public static int CompareStrings(string L, string R) {
            int result;
            int I;
            char le;
            char re;
            int lLength = StringLength(L);
            int rLength = StringLength(R);
            I = 1;
            for (; (I <= lLength) && (I <= rLength); I++) {
                le = L[I - 1];
                re = R[I - 1];
                if ((le != re)) {
                    if ((le < re)) {
                        result = -1;
                        return result;
                    }
                    result = 1;
                    return result;
                }
            }
            if ((I <= lLength)) {
                result = 1;
            }
            else {
                if ((I <= rLength)) {
                    result = -1;
                }
                else {
                    result = 0;
                }
            }
            return result;
        }
        public static void InitializeSystem() {
            MetaHelper = new TObjectHelper();
            // Encoding.Default is the system ANSI code page on .NET Framework; MainThread records
            // whichever thread ran the static constructor.
            AnsiEncoding = global::System.Text.Encoding.Default;
            MainThread = global::System.Threading.Thread.CurrentThread;
        }
    }
}
