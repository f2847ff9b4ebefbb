#!/usr/bin/env python3
"""Writes the reference data files that Constants reads at startup (next to the exe, Data\\):

  country.dat  repeated (string name, string translated name, bool show in list)
  area.dat     repeated (Int32 postcode, string city)
  iban.dat     repeated (string country code, Int32 IBAN length)

Strings are written as .NET BinaryWriter writes them: a 7-bit encoded length prefix followed by
the UTF-8 bytes; Int32 is little-endian; bool is one byte. The lists below are public facts:
country names in Hungarian with their English names (printed after a "/" on invoices), the
postcodes of the Budapest districts and of the main Hungarian towns, and the IBAN length of each
country in the IBAN registry.

Run from anywhere:  python3 src/Data/make_data.py
"""
import os
import struct

# (Hungarian name, English name, shown in the country lists)
COUNTRIES = [
    ("Magyarország", "Hungary", True),
    ("Afganisztán", "Afghanistan", True),
    ("Albánia", "Albania", True),
    ("Algéria", "Algeria", True),
    ("Amerikai Egyesült Államok", "United States of America", True),
    ("Andorra", "Andorra", True),
    ("Argentína", "Argentina", True),
    ("Ausztrália", "Australia", True),
    ("Ausztria", "Austria", True),
    ("Azerbajdzsán", "Azerbaijan", True),
    ("Belgium", "Belgium", True),
    ("Bosznia-Hercegovina", "Bosnia and Herzegovina", True),
    ("Brazília", "Brazil", True),
    ("Bulgária", "Bulgaria", True),
    ("Chile", "Chile", True),
    ("Ciprus", "Cyprus", True),
    ("Csehország", "Czech Republic", True),
    ("Dánia", "Denmark", True),
    ("Dél-afrikai Köztársaság", "South Africa", True),
    ("Dél-Korea", "South Korea", True),
    ("Egyesült Arab Emírségek", "United Arab Emirates", True),
    ("Egyesült Királyság", "United Kingdom", True),
    ("Egyiptom", "Egypt", True),
    ("Észak-Macedónia", "North Macedonia", True),
    ("Észtország", "Estonia", True),
    ("Fehéroroszország", "Belarus", True),
    ("Finnország", "Finland", True),
    ("Franciaország", "France", True),
    ("Görögország", "Greece", True),
    ("Grúzia", "Georgia", True),
    ("Hollandia", "Netherlands", True),
    ("Horvátország", "Croatia", True),
    ("India", "India", True),
    ("Indonézia", "Indonesia", True),
    ("Irán", "Iran", True),
    ("Írország", "Ireland", True),
    ("Izland", "Iceland", True),
    ("Izrael", "Israel", True),
    ("Japán", "Japan", True),
    ("Kanada", "Canada", True),
    ("Kazahsztán", "Kazakhstan", True),
    ("Kína", "China", True),
    ("Koszovó", "Kosovo", True),
    ("Lengyelország", "Poland", True),
    ("Lettország", "Latvia", True),
    ("Liechtenstein", "Liechtenstein", True),
    ("Litvánia", "Lithuania", True),
    ("Luxemburg", "Luxembourg", True),
    ("Málta", "Malta", True),
    ("Marokkó", "Morocco", True),
    ("Mexikó", "Mexico", True),
    ("Moldova", "Moldova", True),
    ("Monaco", "Monaco", True),
    ("Montenegró", "Montenegro", True),
    ("Németország", "Germany", True),
    ("Norvégia", "Norway", True),
    ("Olaszország", "Italy", True),
    ("Oroszország", "Russia", True),
    ("Örményország", "Armenia", True),
    ("Portugália", "Portugal", True),
    ("Románia", "Romania", True),
    ("San Marino", "San Marino", True),
    ("Spanyolország", "Spain", True),
    ("Svájc", "Switzerland", True),
    ("Svédország", "Sweden", True),
    ("Szaúd-Arábia", "Saudi Arabia", True),
    ("Szerbia", "Serbia", True),
    ("Szlovákia", "Slovakia", True),
    ("Szlovénia", "Slovenia", True),
    ("Thaiföld", "Thailand", True),
    ("Tunézia", "Tunisia", True),
    ("Törökország", "Turkey", True),
    ("Új-Zéland", "New Zealand", True),
    ("Ukrajna", "Ukraine", True),
    ("Vatikán", "Vatican City", True),
    ("Vietnám", "Vietnam", True),
]

# (postcode, city): the Budapest districts (I.-XXIII.), then the main towns.
AREAS = [(1000 + 10 * d + 1, "Budapest") for d in range(1, 24)] + [
    (2000, "Szentendre"), (2013, "Pomáz"), (2025, "Visegrád"), (2030, "Érd"), (2040, "Budaörs"),
    (2060, "Bicske"), (2100, "Gödöllő"), (2120, "Dunakeszi"), (2200, "Monor"), (2300, "Ráckeve"),
    (2310, "Szigetszentmiklós"), (2370, "Dabas"), (2400, "Dunaújváros"), (2483, "Gárdony"),
    (2500, "Esztergom"), (2510, "Dorog"), (2600, "Vác"), (2628, "Szob"), (2660, "Balassagyarmat"),
    (2700, "Cegléd"), (2750, "Nagykőrös"), (2760, "Nagykáta"), (2800, "Tatabánya"),
    (2840, "Oroszlány"), (2890, "Tata"), (2900, "Komárom"),
    (3000, "Hatvan"), (3060, "Pásztó"), (3070, "Bátonyterenye"), (3100, "Salgótarján"),
    (3200, "Gyöngyös"), (3300, "Eger"), (3360, "Heves"), (3390, "Füzesabony"), (3400, "Mezőkövesd"),
    (3450, "Mezőcsát"), (3525, "Miskolc"), (3580, "Tiszaújváros"), (3600, "Ózd"),
    (3700, "Kazincbarcika"), (3780, "Edelény"), (3860, "Encs"), (3900, "Szerencs"), (3910, "Tokaj"),
    (3950, "Sárospatak"), (3980, "Sátoraljaújhely"),
    (4024, "Debrecen"), (4060, "Balmazújváros"), (4080, "Hajdúnánás"), (4100, "Berettyóújfalu"),
    (4150, "Püspökladány"), (4200, "Hajdúszoboszló"), (4220, "Hajdúböszörmény"), (4300, "Nyírbátor"),
    (4400, "Nyíregyháza"), (4440, "Tiszavasvári"), (4600, "Kisvárda"), (4700, "Mátészalka"),
    (4800, "Vásárosnamény"), (4900, "Fehérgyarmat"),
    (5000, "Szolnok"), (5100, "Jászberény"), (5200, "Törökszentmiklós"), (5300, "Karcag"),
    (5350, "Tiszafüred"), (5400, "Mezőtúr"), (5440, "Kunszentmárton"), (5540, "Szarvas"),
    (5600, "Békéscsaba"), (5630, "Békés"), (5700, "Gyula"), (5900, "Orosháza"),
    (6000, "Kecskemét"), (6050, "Lajosmizse"), (6090, "Kunszentmiklós"), (6100, "Kiskunfélegyháza"),
    (6200, "Kiskőrös"), (6300, "Kalocsa"), (6400, "Kiskunhalas"), (6440, "Jánoshalma"), (6500, "Baja"),
    (6600, "Szentes"), (6640, "Csongrád"), (6720, "Szeged"), (6760, "Kistelek"),
    (6800, "Hódmezővásárhely"), (6900, "Makó"),
    (7000, "Sárbogárd"), (7030, "Paks"), (7090, "Tamási"), (7100, "Szekszárd"), (7150, "Bonyhád"),
    (7200, "Dombóvár"), (7400, "Kaposvár"), (7500, "Nagyatád"), (7570, "Barcs"), (7621, "Pécs"),
    (7700, "Mohács"), (7800, "Siklós"), (7815, "Harkány"), (7900, "Szigetvár"),
    (8000, "Székesfehérvár"), (8060, "Mór"), (8100, "Várpalota"), (8130, "Enying"), (8200, "Veszprém"),
    (8230, "Balatonfüred"), (8300, "Tapolca"), (8360, "Keszthely"), (8400, "Ajka"), (8420, "Zirc"),
    (8500, "Pápa"), (8600, "Siófok"), (8700, "Marcali"), (8800, "Nagykanizsa"), (8900, "Zalaegerszeg"),
    (8960, "Lenti"),
    (9021, "Győr"), (9200, "Mosonmagyaróvár"), (9300, "Csorna"), (9400, "Sopron"), (9500, "Celldömölk"),
    (9600, "Sárvár"), (9700, "Szombathely"), (9730, "Kőszeg"), (9900, "Körmend"), (9970, "Szentgotthárd"),
]

# (country code, IBAN length)
IBAN_LENGTHS = [
    ("AD", 24), ("AE", 23), ("AL", 28), ("AT", 20), ("AZ", 28), ("BA", 20), ("BE", 16), ("BG", 22),
    ("BH", 22), ("BR", 29), ("BY", 28), ("CH", 21), ("CR", 22), ("CY", 28), ("CZ", 24), ("DE", 22),
    ("DK", 18), ("DO", 28), ("EE", 20), ("EG", 29), ("ES", 24), ("FI", 18), ("FO", 18), ("FR", 27),
    ("GB", 22), ("GE", 22), ("GI", 23), ("GL", 18), ("GR", 27), ("GT", 28), ("HR", 21), ("HU", 28),
    ("IE", 22), ("IL", 23), ("IQ", 23), ("IS", 26), ("IT", 27), ("JO", 30), ("KW", 30), ("KZ", 20),
    ("LB", 28), ("LC", 32), ("LI", 21), ("LT", 20), ("LU", 20), ("LV", 21), ("MC", 27), ("MD", 24),
    ("ME", 22), ("MK", 19), ("MR", 27), ("MT", 31), ("MU", 30), ("NL", 18), ("NO", 15), ("PK", 24),
    ("PL", 28), ("PS", 29), ("PT", 25), ("QA", 29), ("RO", 24), ("RS", 22), ("SA", 24), ("SC", 31),
    ("SE", 24), ("SI", 19), ("SK", 24), ("SM", 27), ("ST", 25), ("SV", 28), ("TL", 23), ("TN", 24),
    ("TR", 26), ("UA", 29), ("VA", 22), ("VG", 24), ("XK", 20),
]


def net_string(text):
    """A string as BinaryWriter.Write(string) writes it."""
    data = text.encode("utf-8")
    n = len(data)
    prefix = bytearray()
    while True:
        byte = n & 0x7F
        n >>= 7
        if n:
            prefix.append(byte | 0x80)
        else:
            prefix.append(byte)
            break
    return bytes(prefix) + data


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    with open(os.path.join(here, "country.dat"), "wb") as f:
        for name, translated, shown in COUNTRIES:
            f.write(net_string(name) + net_string(translated) + struct.pack("<?", shown))
    with open(os.path.join(here, "area.dat"), "wb") as f:
        for code, city in AREAS:
            f.write(struct.pack("<i", code) + net_string(city))
    with open(os.path.join(here, "iban.dat"), "wb") as f:
        for code, length in IBAN_LENGTHS:
            f.write(net_string(code) + struct.pack("<i", length))
    print("%d countries, %d postcodes, %d IBAN lengths" % (len(COUNTRIES), len(AREAS), len(IBAN_LENGTHS)))


if __name__ == "__main__":
    main()
