namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// The names are code names, so a hyphen cannot appear; the Chinese entries use an underscore
    /// instead, as in zh_CHS.
    /// </summary>
    public enum LanguageCodes
    {
        /// <summary>
        /// First member, so en is the default value 0.
        /// </summary>
        en,

        ar,
        bg,
        ca,
        cs,
        da,
        de,
        el,

        es,
        et,

        fi,
        fr,
        he,
        hr,
        hu,

        id,
        it,
        ja,
        kk, //Kazakh

        ko,
        lt, //Lithuanian

        lv, //Latvian
        nl, //Dutch

        no, //Norwegian Nynorsk norsk
        pl, //Polish polski

        pt, //Port(Inter/BR)
        ro, //Romanian

        ru, //Russian
        sk, //Slovak

        sl, //Slovenian
        sr, //Serbian
        sv, //Swedish

        th, //Thai

        tr, //Turkish
        uk, //Ukrainian

        vi, //Vietnamese
        /// <summary>
        /// Inserting or reordering members shifts the numbers of every later entry.
        /// </summary>
        zh_CHS,//bug zh-CHS, new code: S
        zh_CHT,//bug zh-CHT, new code: A
        zh_SG,//bug zh-SG, new code: X
        zh_HK,//bug zh-HK, new code: I
        zh_MO,//bug zh-MO, new code: QN
        zh_CN, //China
        zh_TW, //Taiwan
    }
}
