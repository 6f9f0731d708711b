-- The plainest directory data the jobs need: two units, three profiles and one person,
-- utilizador.teste, with a primary, a secondary and an inactive profile and a photo; impersonation rows.
\set login 'utilizador.teste'

INSERT INTO "Unidades" ("CodigoUnidade", "NomeUnidade", "Sigla", "Tipo", "CodigoUnidadeMae", "Terminal", "Activa", "Ano") VALUES
    ('UNIV', 'Universidade', 'UNIV', 'UO', NULL, false, true, 2020),
    ('DSI', 'Direção de Serviços de Informática', 'DSI', 'DEP', 'UNIV', true, true, 2020);

INSERT INTO "Perfis" ("Codigo", "Designacao", "Principal", "Comissao", "OrdemImportancia", "MostraDesignacao", "MostraContactosUnidade") VALUES
    ('TECNICO', 'Técnico Superior', true, false, 1, true, true),
    ('COORD', 'Coordenador de Equipa', false, false, 2, true, false),
    ('VOGAL', 'Vogal do Conselho', false, true, 3, true, false);

INSERT INTO "Pessoas" ("Login", "NIF", "Nome", "Email", "Tipo", "NMecanografico", "DocumentoIdentificacao", "DataNascimento",
                       "Telefone1", "Carreira", "Categoria", "LocalTrabalho", "Gabinete", "CodigoPessoa",
                       "CodigoProfileEntity", "CodigoEntidade", "DataInicioAcesso") VALUES
    (:'login', '123456789', 'Utilizador Teste', 'utilizador.teste@localhost', 'F', '1001', '12345678', '1980-05-01',
     '210000001', 'Técnico Superior', 'Técnico Superior', 'Edifício Central', '1.01', 'P1001', 'UO', 'DSI', '2020-01-01');

INSERT INTO "PessoasPerfis" ("Login", "Perfil", "CodigoProfileEntity", "CodigoEntidade", "Principal", "Ativo", "DataInicioAcesso") VALUES
    (:'login', 'TECNICO', 'UO', 'DSI', true, true, '2020-01-01'),
    (:'login', 'COORD', 'UO', 'DSI', false, true, '2020-01-01'),
    (:'login', 'VOGAL', 'UO', 'UNIV', false, false, '2020-01-01');

INSERT INTO "UserImpersonation" ("AuthUser", "ImpersonateUser", "Ativo") VALUES
    ('admin.teste', 'antigo.utilizador', false),
    ('admin.teste', :'login', true);

-- The person's photo: a 16x16 JPEG.
INSERT INTO "UserPhoto" ("Login", "Photo") VALUES
    (:'login', decode(
     'ffd8ffe000104a46494600010100000100010000ffdb0043000a07070807060a0808080b0a0a0b0e18100e0d0d0e1d15161118231f2524221f222126' ||
     '2b372f26293429212230413134393b3e3e3e252e4449433c48373d3e3bffdb0043010a0b0b0e0d0e1c10101c3b2822283b3b3b3b3b3b3b3b3b3b3b3b' ||
     '3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3b3bffc00011080010001003012200021101031101ffc400' ||
     '1f0000010501010101010100000000000000000102030405060708090a0bffc400b5100002010303020403050504040000017d010203000411051221' ||
     '31410613516107227114328191a1082342b1c11552d1f02433627282090a161718191a25262728292a3435363738393a434445464748494a53545556' ||
     '5758595a636465666768696a737475767778797a838485868788898a92939495969798999aa2a3a4a5a6a7a8a9aab2b3b4b5b6b7b8b9bac2c3c4c5c6' ||
     'c7c8c9cad2d3d4d5d6d7d8d9dae1e2e3e4e5e6e7e8e9eaf1f2f3f4f5f6f7f8f9faffc4001f0100030101010101010101010000000000000102030405' ||
     '060708090a0bffc400b51100020102040403040705040400010277000102031104052131061241510761711322328108144291a1b1c109233352f015' ||
     '6272d10a162434e125f11718191a262728292a35363738393a434445464748494a535455565758595a636465666768696a737475767778797a828384' ||
     '85868788898a92939495969798999aa2a3a4a5a6a7a8a9aab2b3b4b5b6b7b8b9bac2c3c4c5c6c7c8c9cad2d3d4d5d6d7d8d9dae2e3e4e5e6e7e8e9ea' ||
     'f2f3f4f5f6f7f8f9faffda000c03010002110311003f00d2b5b5e9c56cda5a74e28b4b4e9c56d5a5a74e2bbe73386103ffd9', 'hex'));
